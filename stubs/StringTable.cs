// Stand-in for the program's hidden strings: it decodes nothing, and gives a placeholder made from the id.
static class StringTable
{
    public static string Get(int id)
    {
        return "#" + id;
    }
}
