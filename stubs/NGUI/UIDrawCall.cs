// Replaces NGUI: UIDrawCall, the batch a panel draws its widgets in (state only: nothing is drawn).
public class UIDrawCall
{
    public int renderQueue;
    public int depthStart;
    public int depthEnd;
}
