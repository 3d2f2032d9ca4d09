/*
 * Builds a fixed identifier from four char arrays that are stored XOR-ed with a one-character key.
 * X applies the XOR while the static arrays are initialised. GetId XORs every char again through
 * its helper, which restores the original characters, and joins the four parts in order.
 */
using System.Text;

namespace Application.TORRALIX.DiscoveryService.UI.Models;

public class Utils
{
    public static string GetId()
    {
        var sb = new StringBuilder();
        sb.Append(DeObfuscate(_part1Id)).Append(DeObfuscate(_part2Id))
            .Append(DeObfuscate(_part3Id)).Append(DeObfuscate(_part4Id));

        return sb.ToString();
    }

    public static string DeObfuscate(char[] text)
    {
        var destString = new StringBuilder();

        foreach (var t in text) destString.Append((char)(t ^ _key));

        return destString.ToString();
    }

    public static char X(char c)
    {
        return (char)(c ^ _key);
    }

    /// <summary>
    /// Because _key is a const, it is fixed at compile time and is already available to the static
    /// array initialisers that call X, whatever order they are declared in.
    /// </summary>
    private const char _key = '5';
    private static readonly char[] _part1Id = [X('P'), X('L'), X('A'), X('C'), X('E'), X('H'), X('O'), X('L'), X('D'), X('E'), X('R')];
    private static readonly char[] _part2Id = [X('P'), X('L'), X('A'), X('C'), X('E'), X('H'), X('O'), X('L'), X('D'), X('E'), X('R')];
    private static readonly char[] _part3Id = [X('P'), X('L'), X('A'), X('C'), X('E'), X('H'), X('O'), X('L'), X('D'), X('E'), X('R')];
    private static readonly char[] _part4Id = [X('P'), X('L'), X('A'), X('C'), X('E'), X('H'), X('O'), X('L'), X('D'), X('E'), X('R')];
}
