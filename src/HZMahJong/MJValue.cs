/*
 * Wraps a tile value and position so that tile lists can be sorted with the caiShen value first
 * and the rest in ascending order of value.
 */
using System;
namespace HZMahJong
{
    namespace Game
    {
        public class MJValue : IComparable
        {
            public byte value;
            public byte position;
            public bool isCangOrFan;

            public MJValue(byte value, byte position)
            {
                this.value = value;
                this.position = position;
            }

            /// <summary>
            /// Both fields are static and shared by all instances, so changing either changes the
            /// order of every later sort.
            /// </summary>
            public static byte baiBan = 34;
            public static byte caiShen = 34;

            public int CompareTo(object obj)
            {
                MJValue otherMj = obj as MJValue;

                if (this.value == caiShen && otherMj.value == caiShen)
                    return 0;

                if (this.value == caiShen)
                    return -1;
                else if (otherMj.value == caiShen)
                    return 1;

                // Any tile equal to caiShen has already returned above; here a baiBan tile takes
                // caiShen's number for the plain numeric comparison, e.g. 5 against 9 gives -1.
                byte myValue = this.value == baiBan ? caiShen : this.value;
                byte otherValue = otherMj.value == baiBan ? caiShen : otherMj.value;

                if (myValue < otherValue)
                    return -1;
                else if (myValue > otherValue)
                    return 1;
                else
                    return 0;
            }
        }
    }
}
