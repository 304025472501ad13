/*
 * Wraps a tile's byte code and orders tiles so that sorting puts any caiShen value first and the
 * rest in ascending byte order.
 */
using System;

namespace XLMahJong.Game{
	//coordinate for all mahjongs. 0x--,key. high four bits indicates kind,lower four bits indicates numbers
	public class XueLiuMJValue:IComparable
	{
		public byte value;
		public bool isXueZhanQueType;
		public static byte baiBan = 100;
		public static byte caiShen = 100;

		public XueLiuMJValue (byte value)
		{
			this.value = value;
		}

		public int CompareTo (object obj)
		{
			XueLiuMJValue other = obj as XueLiuMJValue;
			// Any value equal to caiShen sorts before all others; two such values compare equal.
			// obj must be a XueLiuMJValue.
			if(this.value == caiShen && other.value == caiShen){
				return 0;
			}
			if(this.value == caiShen){
				return -1;
			}
			else if(other.value == caiShen){
				return 1;
			}
			// The remaining values compare as plain bytes, with baiBan mapped to caiShen's byte
			// first.
			byte thisV = this.value;
			if(thisV == baiBan){
				thisV = caiShen;
			}
			byte otherV = other.value;
			if(otherV == baiBan){
				otherV = caiShen;
			}
			if(thisV < otherV){
				return -1;
			}else if(thisV > otherV){
				return 1;
			}
			return 0;
		}
	}

}
