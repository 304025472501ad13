using System.Collections.Generic;
using Xunit;

public class SortHandsTests
{
    // Ids 23..27 are the alternate forms of 1/3/5/7/9 and sit before their plain twin; groups come
    // first (13,12,11 | 16,15,14 | 18,1,17 | 20,3,19 | 21,10,7), a group of only 1s, only 3s or without
    // 21 joins the rest, sorted by value; 28 comes last. A hand with no id in 11..22 is sorted by value.
    [Fact]
    public void SortHandPaisGroupsTilesWithAlternatesBesideTheirTwins()
    {
        var sorter = new SortHands();
        var hand = new List<byte> { 1, 23, 12, 13, 3, 24, 20, 7, 26, 22, 28, 5, 2, 16 };
        Assert.Equal(new byte[] { 13, 12, 16, 20, 24, 3, 23, 1, 2, 5, 26, 7, 22, 28 }, sorter.SortHandPais(hand));

        var noWords = new List<byte> { 9, 27, 1, 28, 5, 25, 2 };
        Assert.Equal(new byte[] { 1, 2, 5, 25, 9, 27, 28 }, sorter.SortHandPais(noWords));
    }
}
