/*
 * Matches text against a pattern with '*' wildcards by walking literal runs and backtracking at
 * each star; the match is exact and case-sensitive.
 */
namespace Syrenix.Biz.Utils
{
    public static class PatternMatchUtils
    {
        /// <summary>
        /// Whether value matches pattern, where each '*' of the pattern stands for any run of
        /// characters (none included).
        /// </summary>
        public static bool SimpleMatch(string value, string pattern)
        {
            if (null == value || null == pattern)
            {
                return false;
            }
            return Match(value, 0, pattern, 0);
        }

        private static bool Match(string value, int v, string pattern, int p)
        {
            while (p < pattern.Length && '*' != pattern[p])
            {
                if (v >= value.Length || value[v] != pattern[p])
                {
                    return false;
                }
                v++;
                p++;
            }
            if (p == pattern.Length)
            {
                return v == value.Length;
            }
            // The star tries every remaining split, shortest first, including the empty one at
            // value.Length; for "abc" against "a*c" it fails at index 1 and succeeds at index 2.
            for (int i = v; i <= value.Length; i++)
            {
                if (Match(value, i, pattern, p + 1))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
