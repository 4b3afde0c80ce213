// Level 1, the match.
static class Match
{
    public static void Build() { }
}
