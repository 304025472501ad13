/*
 * Subclass of SceneInit whose PlayAnimation override reports zero seconds.
 */
using UnityEngine;

using Jalnetix;
using LuaFramework;

namespace Jalnetix
{
	public class LyInit : SceneInit {

		protected override float PlayAnimation () {
			return 0f;
		}
	}
}
