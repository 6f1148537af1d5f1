/// <summary>
/// Marks a module interface that is backed by configuration templates.
/// </summary>
public interface ITemplateModule
{
}
