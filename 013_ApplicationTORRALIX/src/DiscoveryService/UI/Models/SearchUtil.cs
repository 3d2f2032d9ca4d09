/*
 * Fuzzy substring search. Both strings are normalised by dropping spaces and lowercasing into
 * stack or pooled buffers. They are then matched either as an exact substring or with Sellers'
 * approximate matching under an edit-distance limit. IsSubstringMatch owns renting and returning
 * the buffers, and the two helpers only read and write the spans handed to them.
 */
using System.Buffers;
using System.Runtime.CompilerServices;

namespace Application.TORRALIX.DiscoveryService.UI.Models;

public static class SearchUtil
{
    public static bool IsSubstringMatch(string? searchTerm, string? targetString, int maxDistance = int.MaxValue)
    {
        // An empty term matches any non-null target, including an empty one.
        if (string.IsNullOrEmpty(searchTerm)) return targetString is not null;
        if (string.IsNullOrEmpty(targetString)) return false;

        int sLen = searchTerm.Length;
        char[]? sRented = null;
        // Terms of up to 512 chars live on the stack. A pooled array may be larger than requested,
        // so only the prefix whose length NormalizeString returns is used.
        Span<char> sSpan = sLen <= 512 ? stackalloc char[sLen] : (sRented = ArrayPool<char>.Shared.Rent(sLen));

        int tLen = targetString.Length;
        char[]? tRented = null;
        Span<char> tSpan = tLen <= 512 ? stackalloc char[tLen] : (tRented = ArrayPool<char>.Shared.Rent(tLen));

        try
        {
            int sPos = NormalizeString(searchTerm.AsSpan(), sSpan);
            ReadOnlySpan<char> sClean = sSpan[..sPos];
            if (sClean.Length == 0) return true;

            if (maxDistance == int.MaxValue)
            {
                // By default only cleaned terms of 4 to 8 chars allow one edit. For example,
                // "camra" (5 chars) matches inside "camera", while terms of 3 chars or fewer, or 9
                // or more, need an exact substring.
                maxDistance = sClean.Length switch
                {
                    <= 3 => 0,
                    <= 8 => 1,
                    _ => 0
                };
            }

            int tPos = NormalizeString(targetString.AsSpan(), tSpan);
            ReadOnlySpan<char> tClean = tSpan[..tPos];

            if (maxDistance == 0)
                return tClean.IndexOf(sClean) >= 0;

            return SellersMatchSingleArray(sClean, tClean, maxDistance);
        }
        finally
        {
            if (sRented != null) ArrayPool<char>.Shared.Return(sRented);
            if (tRented != null) ArrayPool<char>.Shared.Return(tRented);
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int NormalizeString(ReadOnlySpan<char> source, Span<char> dest)
    {
        int writeIdx = 0;
        foreach (char c in source)
        {
            if (c == ' ') continue;
            if (c >= 'A' && c <= 'Z') dest[writeIdx++] = (char)(c | 32);
            else if (c < 128) dest[writeIdx++] = c;
            else dest[writeIdx++] = char.ToLowerInvariant(c);
        }
        return writeIdx;
    }

    private static bool SellersMatchSingleArray(ReadOnlySpan<char> pattern, ReadOnlySpan<char> text, int maxDistance)
    {
        int lenP = pattern.Length;
        int lenT = text.Length;

        // If the text is shorter than the pattern minus the allowed edits, it can never get within
        // the limit.
        if (lenT < lenP - maxDistance) return false;

        Span<int> dist = lenP + 1 <= 256 ? stackalloc int[lenP + 1] : new int[lenP + 1];
        
        for (int j = 0; j <= lenP; j++) dist[j] = j;

        for (int i = 0; i < lenT; i++)
        {
            int prevDiag = dist[0];
            // Resetting row zero to 0 for each text char lets a match start anywhere, which turns
            // whole-string distance into substring search. dist[lenP] then holds the best cost of
            // a match ending at text[i].
            dist[0] = 0;
            char tChar = text[i];

            for (int j = 0; j < lenP; j++)
            {
                int cost = (pattern[j] == tChar) ? 0 : 1;

                int top = dist[j + 1];
                int diag = prevDiag + cost;
                int left = top + 1;
                int upLeft = dist[j] + 1;

                int val = diag;
                if (left < val) val = left;
                if (upLeft < val) val = upLeft;

                dist[j + 1] = val;
                prevDiag = top;
            }

            if (dist[lenP] <= maxDistance)
                return true;
        }

        return false;
    }
}
