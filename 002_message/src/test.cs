/// <summary>
/// The (empty) value type of LanguageData's serialized test field.
/// </summary>
[System.Serializable]
public class test
{
}
