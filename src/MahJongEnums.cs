// The mahjong sets (HZMahJong, MahJong.Normal, MahJong.XueLiu, XLMahJong.Game) share these enums;
// the XL wrap names them under XLMahJong.Game, the other sets by their plain names.
global using GroupDirection = XLMahJong.Game.GroupDirection;
global using MahJongMode = XLMahJong.Game.MahJongMode;
global using AssignMode = XLMahJong.Game.AssignMode;

namespace XLMahJong.Game{
	// Which way a meld group is laid out at its seat.
	public enum GroupDirection
	{
		None,
		ToLeft,
		ToRight,
		ToTop
	}

	// How a seat's hand is shown: face down, or laid open.
	public enum MahJongMode
	{
		None,
		Normal,
		MingPai
	}

	// Whether a hand is set by its tile values or only by its tile count.
	public enum AssignMode
	{
		SetValue,
		SetCount
	}
}
