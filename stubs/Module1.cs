// Stand-in for the string-protection runtime that the build lacks: SERT hands its argument back
// unchanged, so a hidden string stays hidden and nothing here decodes it.
public static class Module1
{
    public static string SERT(string s, int key)
    {
        return s;
    }
}
