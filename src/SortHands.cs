/*
 * Orders a list of tile ids for display. Ids 23 to 27 are flower variants of the odd number values
 * and 28 is BIEGAN; ID2V and V2ID convert between ids and values. A hand with no id from 11 to 22
 * is simply sorted by value. Any other hand is counted per value and split into fixed groups that
 * are output in a set order, with the leftover tiles sorted by value after them and BIEGAN tiles
 * appended last.
 */
using System.Collections.Generic;
using System;

public class SortHands
{
    /// <summary>
    /// Size of the count array; ID2V returns values from 0 to 23, so every index fits.
    /// </summary>
    private const int MAX_COUNT = 26;

    private enum HP_ID
    {
        unknown = 0,

        SHU1 = 1,
        SHU2,
        SHU3,
        SHU4,
        SHU5,
        SHU6,
        SHU7,
        SHU8,
        SHU9,
        SHU10,

        SHANG = 11,
        DA = 12,
        REN = 13,
        KE = 14,
        ZHI = 15,
        LI = 16,
        KONG = 17,
        JI = 18,
        HUA = 19,
        QIAN = 20,
        TU = 21,
        ZI = 22,

        HUA1 = 23,
        HUA3,
        HUA5,
        HUA7,
        HUA9,

        BIEGAN,
    };
    /// <summary>
    /// Values share the numbers 1 to 22 with HP_ID, but V_BIEGAN is 23 while the BIEGAN id is 28.
    /// </summary>
    private enum HP_V
    {
        V_unknown = 0,

        V_SHU1 = 1,
        V_SHU2,
        V_SHU3,
        V_SHU4,
        V_SHU5,
        V_SHU6,
        V_SHU7,
        V_SHU8,
        V_SHU9,
        V_SHU10,

        V_SHANG = 11,
        V_DA = 12,
        V_REN = 13,
        V_KE = 14,
        V_ZHI = 15,
        V_LI = 16,
        V_KONG = 17,
        V_JI = 18,
        V_HUA = 19,
        V_QIAN = 20,
        V_TU = 21,
        V_ZI = 22,

        V_BIEGAN = 23,
    
    };

    public SortHands() { }
    public List<byte> SortHandPais(List<byte> pais)
    {
        // Ids 23 to 28 lie outside 11 to 22, so a hand of only number, flower and BIEGAN tiles
        // takes this path.
        bool is_yakuman = true;
        //检查是否满贯组合
        foreach (var p in pais)
        {
            if (p > 10 && p < 23)
            {
                is_yakuman = false;
                break;
            }
        }
        List<byte> pais_sorted = new List<byte>();
        //满贯组合
        if (is_yakuman)
        {
            pais_sorted.AddRange(pais);
            // Flower ids compare equal to their plain values, e.g. 23 and 1 both map to 1;
            // List.Sort is not stable, so the relative order of such tiles is not fixed.
            pais_sorted.Sort((pai1, pai2) =>
            {
                if (ID2V(pai1) > ID2V(pai2)) return 1;
                else if (ID2V(pai1) == ID2V(pai2)) return 0;
                else return -1;
            }
            );
            return pais_sorted;
        }
        //手牌数量统计
        byte[] enumpai = new byte[MAX_COUNT];//给手牌计数
        //手牌花牌数量统计
        Dictionary<byte, byte> mapHua = new Dictionary<byte, byte>();
        for (int i = 0; i < pais.Count; i++)
        {
            // Counts are kept by value, and mapHua records how many of each count came from flower
            // ids, so that fill can rebuild the ids.
            enumpai[ID2V(pais[i])]++;
            if (is_hua(pais[i]))
            {
                if (mapHua.ContainsKey(ID2V(pais[i])))
                    mapHua[ID2V(pais[i])]++;
                else
                    mapHua.Add(ID2V(pais[i]), 1);
            }
        }
        //按条件分组
        List<byte> listSan = new List<byte>();
        List<byte> listErSi = new List<byte>();
        List<byte> listYiSi = new List<byte>();
        List<byte> listSanQiDui = new List<byte>();
        List<byte> listSiQiDui = new List<byte>();
        List<byte> listJiangBan = new List<byte>();
        List<byte> listYiBan = new List<byte>();
        List<byte> listNoJiangYiBan = new List<byte>();
        List<byte> listHun = new List<byte>();
        List<byte> listOther = new List<byte>();
        // fill outputs a value's flower ids first and then its plain copies, and zeroes the count
        // so the descending sweep below skips that value. Example: two tiles of value 1, one of
        // them id 23, give 23 and then 1.
        Action<List<byte>, int> fill = (list, paiValue) =>
        {
            int hua_c = mapHua.ContainsKey((byte)paiValue) ? mapHua[(byte)paiValue] : 0;
            for (int k = 0; k < hua_c; k++)
                list.Add(V2ID((byte)paiValue));
            for (int k = 0; k < enumpai[paiValue] - hua_c; k++)
                list.Add((byte)paiValue);
            enumpai[paiValue] = 0;
        };
        // Because fill zeroes the count, each of these loops runs at most once per value; the
        // order of the calls sets the order within each group.
        for (int i = 0; i < enumpai[(int)HP_V.V_REN]; i++)
        {
            fill(listSanQiDui, (int)HP_V.V_REN);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_DA]; i++)
        {
            fill(listSanQiDui, (int)HP_V.V_DA);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_SHANG]; i++)
        {
            fill(listSanQiDui, (int)HP_V.V_SHANG);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_LI]; i++)
        {
            fill(listSiQiDui, (int)HP_V.V_LI);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_ZHI]; i++)
        {
            fill(listSiQiDui, (int)HP_V.V_ZHI);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_KE]; i++)
        {
            fill(listSiQiDui, (int)HP_V.V_KE);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_JI]; i++)
        {
            fill(listJiangBan, (int)HP_V.V_JI);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_SHU1]; i++)
        {
            fill(listJiangBan, (int)HP_V.V_SHU1);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_KONG]; i++)
        {
            fill(listJiangBan, (int)HP_V.V_KONG);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_QIAN]; i++)
        {
            fill(listYiBan, (int)HP_V.V_QIAN);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_SHU3]; i++)
        {
            fill(listYiBan, (int)HP_V.V_SHU3);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_HUA]; i++)
        {
            fill(listYiBan, (int)HP_V.V_HUA);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_TU]; i++)
        {
            fill(listNoJiangYiBan, (int)HP_V.V_TU);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_SHU10]; i++)
        {
            fill(listNoJiangYiBan, (int)HP_V.V_SHU10);
        }
        for (int i = 0; i < enumpai[(int)HP_V.V_SHU7]; i++)
        {
            fill(listNoJiangYiBan, (int)HP_V.V_SHU7);
        }

        // Every value not taken by a fixed group goes to listOther, from 25 down to 0, including 0
        // for ids that ID2V does not map; BIEGAN stays counted for the end.
        for (int i = MAX_COUNT - 1; i >= (int)HP_V.V_unknown; i--)
        {
            if (enumpai[i] == 0)
                continue;
            if (i == (int)HP_V.V_BIEGAN)
                continue;
            fill(listOther, i);
        }
        //花色顺序输出
        int total_count = 0;
        foreach (var hp in listYiSi)
        {
            int hua_c = mapHua.ContainsKey(hp) ? mapHua[hp] : 0;
            for (int i_hua = 0; i_hua < hua_c; i_hua++)
            {
                pais_sorted.Add(V2ID(hp));
                total_count++;
            }
            for (int i_normal = 0; i_normal < 5 - hua_c; i_normal++)
            {
                pais_sorted.Add(hp);
                total_count++;
            }
        }
        foreach (var hp in listErSi)
        {
            int hua_c = mapHua.ContainsKey(hp) ? mapHua[hp] : 0;
            for (int i_hua = 0; i_hua < hua_c; i_hua++)
            {
                pais_sorted.Add(V2ID(hp));
                total_count++;
            }
            for (int i_normal = 0; i_normal < 4 - hua_c; i_normal++)
            {
                pais_sorted.Add(hp);
                total_count++;
            }
        }
        foreach (var hp in listSan)
        {
            int hua_c = mapHua.ContainsKey(hp) ? mapHua[hp] : 0;
            for (int i_hua = 0; i_hua < hua_c; i_hua++)
            {
                pais_sorted.Add(V2ID(hp));
                total_count++;
            }
            for (int i_normal = 0; i_normal < 3 - hua_c; i_normal++)
            {
                pais_sorted.Add(hp);
                total_count++;
            }
        }
        // These two groups are always output as they are, in the order REN, DA, SHANG and then LI,
        // ZHI, KE.
        foreach (var hp in listSanQiDui)
        {
            pais_sorted.Add(hp);
            total_count++;
        }
        foreach (var hp in listSiQiDui)
        {
            pais_sorted.Add(hp);
            total_count++;
        }
        //之后大概率和一般是分不开的 采用3*3
        bool only_noj = true;
        foreach (var hp in listJiangBan)
        {
            // The group stays together only if it holds JI or KONG; a group of only value-1 tiles,
            // plain or flower, or an empty group, is merged into listOther.
            if (hp != (byte)HP_V.V_SHU1 && hp != (byte)HP_ID.HUA1)
                only_noj = false;
        }
        if (only_noj)
            listOther.AddRange(listJiangBan);
        else
            foreach (var hp in listJiangBan)
            {
                pais_sorted.Add(hp);
                total_count++;
            }

        //剩余花色
        bool only_oth_for_sijidui = true;
        foreach (var hp in listYiBan)
        {
            // Same rule as above: a group holding only value-3 tiles, plain or flower, is merged
            // into the sorted leftovers.
            if (hp != (byte)HP_V.V_SHU3 && hp != (byte)HP_ID.HUA3)
                only_oth_for_sijidui = false;
        }
        if (only_oth_for_sijidui)
            listOther.AddRange(listYiBan);
        else
            foreach (var hp in listYiBan)
            {
                pais_sorted.Add(hp);
                total_count++;
            }

        bool only_oth_for_yiban = true;
        foreach (var hp in listNoJiangYiBan)
        {
            // This group is kept apart only when TU is present; without it, the SHU10 and SHU7
            // tiles are merged and sorted.
            if (hp == (byte)HP_V.V_TU)
                only_oth_for_yiban = false;
        }
        if (only_oth_for_yiban)
            listOther.AddRange(listNoJiangYiBan);
        else
            foreach (var hp in listNoJiangYiBan)
            {
                pais_sorted.Add(hp);
                total_count++;
            }
        //普通牌列表
        listOther.Sort((pai1, pai2) =>
        {
            if (ID2V(pai1) > ID2V(pai2)) return 1;
            else if (ID2V(pai1) == ID2V(pai2)) return 0;
            else return -1;
        }
        );
        foreach (var hp in listOther)
        {
            pais_sorted.Add(hp);
        }

        //百搭和财神 不在上文按花色统一输出
        for (int i = 0; i < enumpai[(int)HP_V.V_ZI]; i++)
        {
            pais_sorted.Add((byte)HP_V.V_ZI);
        }
        // The sweep above skipped BIEGAN, so its count survives and each copy is appended last as
        // id 28.
        for (int i = 0; i < enumpai[(int)HP_V.V_BIEGAN]; i++)
        {
            pais_sorted.Add((byte)HP_ID.BIEGAN);
        }
        return pais_sorted;
    }
    private byte ID2V(byte pai)
    {
        // Ids 1 to 22 are already values; the flower ids 23, 24, 25, 26 and 27 map to 1, 3, 5, 7
        // and 9, BIEGAN 28 maps to 23, and anything else maps to 0.
        if (pai >= 1 && pai <= 22)
            return pai;
        if (pai == (byte)HP_ID.HUA1)
            return (byte)HP_V.V_SHU1;
        if (pai == (byte)HP_ID.HUA3)
            return (byte)HP_V.V_SHU3;
        if (pai == (byte)HP_ID.HUA5)
            return (byte)HP_V.V_SHU5;
        if (pai == (byte)HP_ID.HUA7)
            return (byte)HP_V.V_SHU7;
        if (pai == (byte)HP_ID.HUA9)
            return (byte)HP_V.V_SHU9;
        if (pai == (byte)HP_ID.BIEGAN)
            return (byte)HP_V.V_BIEGAN;
        return 0;
    }
    private byte V2ID(byte value)
    {
        // Reverses ID2V only for 11 to 22, the odd values 1 to 9, and 23; values 2, 4, 6, 8 and 10
        // map to 0, so fill calls it only for values that have flower ids counted.
        if (value >= 11 && value <= 22)
            return value;
        if (value == (byte)HP_V.V_SHU1)
            return (byte)HP_ID.HUA1;
        if (value == (byte)HP_V.V_SHU3)
            return (byte)HP_ID.HUA3;
        if (value == (byte)HP_V.V_SHU5)
            return (byte)HP_ID.HUA5;
        if (value == (byte)HP_V.V_SHU7)
            return (byte)HP_ID.HUA7;
        if (value == (byte)HP_V.V_SHU9)
            return (byte)HP_ID.HUA9;
        if (value == (byte)HP_V.V_BIEGAN)
            return (byte)HP_ID.BIEGAN;
        return 0;
    }
    private bool is_hua(byte pai)
    {
        // True for ids 23 to 27 only; BIEGAN at 28 is not a flower.
        if (pai >= (byte)HP_ID.HUA1 && pai <= (byte)HP_ID.HUA9)
            return true;
        return false;
    }

}
