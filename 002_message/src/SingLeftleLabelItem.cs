/// <summary>
/// A SingleLabelItem whose text is left-aligned (lists of conditions).
/// </summary>
public class SingLeftleLabelItem : SingleLabelItem
{
}
