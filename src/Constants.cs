/// <summary>
/// The server's error codes. The client names none of them: a code shows as its number.
/// </summary>
public enum Constants
{
}
