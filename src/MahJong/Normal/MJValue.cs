/*
 * Sort key for tile bytes. The caiShen value always sorts first; all other values compare by
 * number, with baiBan standing in as caiShen's number. Both statics are shared by every instance
 * and must be set before sorting.
 */
using System;
using UnityEngine;

namespace MahJong.Normal
{
    /// <summary>
    /// 这是用来扩展麻将的排序用的。来改善白板用百搭做为值计算的问题。
    /// Debug 1:
    /// 测试发现，当用百板算值时，会出现顺，顺，坎，坎，将这种牌型。这是因为百板作为百搭（癞子）来计算，当百板作为癞子时，排序
    /// 放在了最后面，因为癞子的value值是0xF1,而计算器是从已有牌型的最大值开始计算，导致百板牌总在最后面的情况。
    /// </summary>
    public class MJValue : IComparable
    {
        public static byte baiBan = 0, caiShen;

        public byte value;

        public MJValue(byte value)
        {
            this.value = value;
        }

        public int CompareTo(object obj)
        {
            MJValue data = obj as MJValue;
            if (value == caiShen && data.value == caiShen)
            {
                return 0;
            }
            else if (value == caiShen) return -1;
            else if (data.value == caiShen) return 1;

            byte val = value;
            // With caiShen 5 and baiBan 9, comparing 9 with 7 turns 9 into 5, so 5 < 7 gives -1
            // and baiBan sorts where the caiShen number would.
            if (val == baiBan) val = caiShen;
            byte objVal = data.value;
            if (objVal == baiBan) objVal = caiShen;

            if (val < objVal) return -1;
            else if (val > objVal) return 1;
            else return 0;
        }
    }
}
