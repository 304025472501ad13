/*
 * Holds a tile prefab, an array of HuaPaiContainer references and two private lists meant for tile
 * values and pooled tile instances; its OnGUI handler has an empty body.
 */
namespace SelneZa.HuaPai{
    using HZMahJong.Game;
    using SelneZa;
    using System.Collections.Generic;
    using UnityEngine;

    public class HuaPaiController : MonoBehaviour{
        /// <summary>
        /// 投放花牌预制
        /// </summary>
        public GameObject prefab;

        public HuaPaiContainer[] containers;

        /// <summary>
        /// 花牌数组
        /// </summary>
        private List<int> Values = new List<int>();
        /// <summary>
        /// 花牌实例对象池
        /// </summary>
        private List<GameObject> mPool = new List<GameObject>();
        private void OnGUI()
        {
        }
    }
}
