/// <summary>
/// Concentration details of the page (the page only constructs it)
/// </summary>
public class concen
{
}
