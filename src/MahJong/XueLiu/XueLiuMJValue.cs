/*
 * Holds one XueLiu tile value and orders tiles for sorting: caiShen tiles sort before everything
 * else, and the rest sort by ascending value. isXueZhanQueType is carried with the value but is
 * not read by the comparison.
 */
using UnityEngine;
using System;
using MahJong.Normal;
using LuaInterface;
namespace MahJong.XueLiu
{
    public class XueLiuMJValue : IComparable
    {
        public XueLiuMJValue(byte value)
        {
            this.value = value;
        }
        public static byte baiBan = 100;
        public static byte caiShen = 100;
        public byte value;
        public bool isXueZhanQueType = false;
        public int CompareTo(object obj)
        {
            // A non-XueLiuMJValue argument makes other null and the next line throws.
            XueLiuMJValue other = obj as XueLiuMJValue;

            if (this.value == caiShen && other.value == caiShen) return 0;
            if (this.value == caiShen) return -1;
            if (other.value == caiShen) return 1;
            
            byte v1 = this.value;
            // baiBan is mapped to the caiShen value before the numeric comparison.
            if (v1 == baiBan)
            {
                v1 = caiShen;
            }
            byte v2 = other.value;
            if (v2 == baiBan)
            {
                v2 = caiShen;
            }
            if ( v1 < v2)
            {
                return (-1);
            }
            if ( v1 > v2)
            {
                return 1;
            }
            return 0;
        }
    }
}
