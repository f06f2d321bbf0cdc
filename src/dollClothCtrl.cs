/*
 * Dresses and animates a layered 2D/3D doll. Start looks up the sprite and skinned-mesh renderers
 * under `player` by GameObject name and tints the hair materials. It then dresses the doll from an
 * index array and swaps hair textures according to `whoAmI`. setClothAll installs an index array
 * in `partInt` and steps `nowSelectedPart` through all 13 slots, so that SwitchSetting turns each
 * `ItemList[slot][index]` entry into Resources loads under "image/dollcloth/" plus a tint from
 * `partColors`. NpcRandomSetting builds random index arrays for background characters. Update
 * drives three blend shapes on three meshes every frame from the z rotations of four transforms.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class dollClothCtrl : MonoBehaviour
{
    /// <summary>
    /// Chooses the setup in Start. "Mob" skips `clothPart` and gets random hair and a random
    /// outfit. "Boss" gets fixed hair textures, `clothPart`, then a random outfit over it. The
    /// other handled values swap some hair textures, and any unhandled value keeps the prefab's
    /// textures.
    /// </summary>
    public string whoAmI = "Miyako";
    /// <summary>
    /// Root searched for every renderer by name; when it is null, Start does nothing at all, though
    /// Update still runs on the public fields.
    /// </summary>
    public Transform player;
    /// <summary>
    /// One index per ItemList slot (13 entries), each an index into that slot's list and required
    /// to be in range. For example, slot 3 value 4 selects "服A4", since index 0 of that list is
    /// "NullItem".
    /// </summary>
    public int[] clothPart = { 0, 0, 7, 4, 0, 0, 0, 12, 0, 7, 0, 0, 1 };
    /// <summary>
    /// Its RGB is shared by every hair material; HairSetting overwrites its alpha on each call, so
    /// the field keeps the last alpha passed.
    /// </summary>
    public Color hairColor = new Color(1f, 1f, 1f);

    /// <summary>
    /// Renderers filled by name in Start; the later code uses them without null checks, so each
    /// name must exist under `player`.
    /// </summary>
    SpriteRenderer underwearA;
    SpriteRenderer underwearB;
    SpriteRenderer OuterwearA;
    SpriteRenderer Collar;
    SpriteRenderer sleeveA;
    SpriteRenderer sleeveB;
    SpriteRenderer sleeveBmask;
    SpriteRenderer glovesA;
    SpriteRenderer glovesB;

    /// <summary>
    /// Each of these receives the same sprite and tint as the matching renderer without the _U
    /// suffix.
    /// </summary>
    SpriteRenderer sleeveA_U;
    SpriteRenderer sleeveB_U;
    SpriteRenderer sleeveBmask_U;
    SpriteRenderer glovesA_U;
    SpriteRenderer glovesB_U;

    SpriteRenderer shoesA;
    SpriteRenderer shoesB;
    SpriteRenderer shoesAmask;
    SpriteRenderer shoesA_U;
    SpriteRenderer shoesB_U;
    SpriteRenderer shoesB2_U;
    SpriteRenderer shoesAmask_U;
    SpriteRenderer socksA;
    SpriteRenderer socksB;
    SpriteRenderer socksA_U;
    SpriteRenderer socksB_U;
    /// <summary>
    /// Named "パンツ補正"; in slot 9 it shows that sprite when a slot-9 item is chosen and "NullItem"
    /// when none is.
    /// </summary>
    SpriteRenderer pantsMask;

    SpriteRenderer pantsA;
    SpriteRenderer pantsB;
    SpriteRenderer pantsC;
    SpriteRenderer pantsCmask;
    SpriteRenderer pantsCmask_U;
    SpriteRenderer pantsB_U;
    SpriteRenderer pantsC_U;
    SpriteRenderer pantsC_Umask;
    SpriteRenderer pantsD1;
    SpriteRenderer pantsD2;
    SpriteRenderer pantsD3;
    /// <summary>
    /// Tint given to hands or feet when the gloves (slot 10) or socks (slot 11) index is 0.
    /// </summary>
    Color skinColor = new Color(1f, 0.92156863f, 0.88235295f);


    /// <summary>
    /// Hand layers only ever get a colour, never a new sprite: skin with no gloves, the gloves'
    /// tint otherwise. hand4 has no _U partner.
    /// </summary>
    SpriteRenderer hand1;
    SpriteRenderer hand2;
    SpriteRenderer hand3;
    SpriteRenderer hand4;
    SpriteRenderer hand5;

    SpriteRenderer hand1_U;
    SpriteRenderer hand2_U;
    SpriteRenderer hand3_U;
    SpriteRenderer hand5_U;

    /// <summary>
    /// Foot layers follow the socks slot the same way the hands follow the gloves.
    /// </summary>
    SpriteRenderer foot;
    SpriteRenderer foot_U;
    SpriteRenderer foot2_U;

    //常設
    SkinnedMeshRenderer ClothB;
    /// <summary>
    /// Meshes whose material main texture is swapped by slots 4, 5 and 6; the hair meshes get a
    /// tint and, per character, new textures.
    /// </summary>
    SkinnedMeshRenderer ClothC;
    SkinnedMeshRenderer Skirt;
    SkinnedMeshRenderer hairFront;
    SkinnedMeshRenderer hairSide;
    SkinnedMeshRenderer hairSide_U;
    SkinnedMeshRenderer hairBack;
    SkinnedMeshRenderer hairDecoration;
    SkinnedMeshRenderer hairDecoration_U;
    SkinnedMeshRenderer hairDecoration_C;


    /// <summary>
    /// Alpha values passed to HairSetting for the side, inner and decoration meshes; front and back
    /// hair always use 1.
    /// </summary>
    public float HairLeft = 1;
    public float HairRight = 1;
    public float HairCenter = 1;
    public float HairSide = 1;
    public float HairSide_U = 1;

    /// <summary>
    /// Only the z component of each localRotation (a quaternion component, not an angle) is read in
    /// Update; all four must be assigned.
    /// </summary>
    public Transform a;
    public Transform b;
    public Transform c;
    public Transform d;
    
    //体
    public SkinnedMeshRenderer BS;
    public SkinnedMeshRenderer SK;
    public SkinnedMeshRenderer CS;
    /// <summary>
    /// One tint per slot, indexed by slot number, so it needs at least 13 entries.
    /// </summary>
    public Color[] partColors = { new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f), new Color(1f, 0.78f, 0.5f) };

    /// <summary>
    /// Slot that SwitchSetting acts on; only setClothAll changes it, and it restores the previous
    /// value afterwards.
    /// </summary>
    int nowSelectedPart;
    /// <summary>
    /// Holds the index array SwitchSetting reads. setClothAll installs its argument only for the
    /// duration of the call, so outside it this stays the all-zero array.
    /// </summary>
    int[] partInt = new int[13];
    /// <summary>
    /// One list per slot, in slot order. Each string names a resource under "image/dollcloth/";
    /// comma-separated strings hold several layers that SwitchSetting splits in a fixed order.
    /// Slots 0 and 8 have no "NullItem" entry, so their index 0 is a real item. Slot 7 entries hold
    /// 3 names, slots 10 and 11 hold 2, slot 12 holds 4, and slot 9 holds 1 or 2.
    /// </summary>
    List<List<string>> ItemList = new List<List<string>>() { new List<string>() {"下着A1","下着A2", "下着A3" , "下着A4", "下着A5","下着A6","下着A7","下着A8","下着A9","下着A10", "下着A11", "下着A12"},    //0 パーツ
        new List<string>() {"NullItem","下着B1","下着B2", "下着B3", "下着B4", "下着B5","下着B6","下着B7"},
        new List<string>() {"NullItem","襟1","襟2","襟3","襟4","襟5","襟6","襟7","襟8","襟9","襟10","襟11","襟12"},
        new List<string>() {"NullItem", "服A1", "服A2", "服A3","服A4" , "服A5", "服A6" , "服A7" ,"服A8","服A9", "服A10", "服A11", "服A12","服A13","服A14","服A15","服A16" , "服A17"},
        new List<string>() {"NullItem","服B1","服B2","服B3","服B4","服B5","服B6","服B7","服B8","服B9","服B10","服B11","服B12"},
        new List<string>() {"NullItem","服C1","服C2", "服C3", "服C4", "服C5"},
        new List<string>() {"NullItem","スカート1","スカート2", "スカート3" , "スカート4", "スカート5", "スカート6"},
        new List<string>() { "NullItem,NullItem,NullItem", "袖A2,NullItem,NullItem", "袖A3,NullItem,NullItem", "袖A4,NullItem,NullItem",
        "袖A1,袖B1,袖B1マスク","袖A1,袖B2,袖B2マスク", "袖A1,袖B3,袖B3マスク", "袖A1,袖B4,袖B4マスク","袖A1,袖B5,袖B5マスク","袖A1,袖B6,袖B6マスク",
        "袖A5,袖B1,袖B1マスク", "袖A5,袖B2,袖B2マスク", "袖A5,袖B3,袖B3マスク", "袖A5,袖B4,袖B4マスク", "袖A5,袖B5,袖B5マスク", "袖A5,袖B6,袖B6マスク"},
        new List<string>() { "パンツA1", "パンツA2","パンツA3","パンツA4"},
        new List<string>() {"NullItem", "パンツB1","パンツB2","パンツB3","パンツB4", "パンツB5,パンツC1", "パンツB5,パンツC2", "パンツB5,パンツC3", "パンツB5,パンツC4", "パンツB5,パンツC5", "パンツB5,パンツC6" },
        new List<string>() { "NullItem,NullItem", "手袋A,手袋B2-2", "NullItem,手袋B1", "NullItem,手袋B3"},
        new List<string>() { "NullItem,NullItem", "靴下A1,靴下B1", "靴下A2,靴下B1", "NullItem,靴下B2", "NullItem,靴下B3"},
        new List<string>() { "NullItem,NullItem,NullItem,NullItem", "靴A1,靴A1マスク,靴B1,靴B1-2","靴A2,靴A2マスク,靴B1,靴B1-2","NullItem,NullItem,靴B2,靴B2-2","NullItem,NullItem,靴B3,靴B3-2","NullItem,NullItem,靴B4,靴B4-2"}
    };

    /// <summary>
    /// The lookups must run before anything else because every later step uses the renderer fields
    /// they fill.
    /// </summary>
    void Start()
    {
        if (player != null)
        {
            //子以下すべてのスプライトレンダラー全部そろえる
            foreach (SpriteRenderer i in player.GetComponentsInChildren<SpriteRenderer>())
            {
                // Matches on the exact GameObject name; unmatched names are ignored. If two
                // children share a name, the one found later in the traversal overwrites the
                // earlier.
                switch (i.name)
                {
                    case "下着A":
                        underwearA = i;
                        break;
                    case "下着B":
                        underwearB = i;
                        break;
                    case "服A":
                        OuterwearA = i;
                        break;
                    case "襟":
                        Collar = i;
                        break;
                    case "袖A":
                        sleeveA = i;
                        break;
                    case "袖B":
                        sleeveB = i;
                        break;
                    case "袖Bマスク":
                        sleeveBmask = i;
                        break;
                    case "裏袖A":
                        sleeveA_U = i;
                        break;
                    case "裏袖B":
                        sleeveB_U = i;
                        break;
                    case "裏袖Bマスク":
                        sleeveBmask_U = i;
                        break;
                    case "手袋A":
                        glovesA = i;
                        break;
                    case "手袋B":
                        glovesB = i;
                        break;
                    case "裏手袋A":
                        glovesA_U = i;
                        break;
                    case "裏手袋B":
                        glovesB_U = i;
                        break;
                    case "靴A":
                        shoesA = i;
                        break;
                    case "靴B":
                        shoesB = i;
                        break;
                    case "靴Aマスク":
                        shoesAmask = i;
                        break;
                    case "裏靴A":
                        shoesA_U = i;
                        break;
                    case "裏靴B":
                        shoesB_U = i;
                        break;
                    case "裏靴B2":
                        shoesB2_U = i;
                        break;
                    case "裏靴Aマスク":
                        shoesAmask_U = i;
                        break;
                    case "靴下A":
                        socksA = i;
                        break;
                    case "靴下B":
                        socksB = i;
                        break;
                    case "裏靴下A":
                        socksA_U = i;
                        break;
                    case "裏靴下B":
                        socksB_U = i;
                        break;
                    case "パンツ補正":
                        pantsMask = i;
                        break;
                    case "パンツA":
                        pantsA = i;
                        break;
                    case "パンツB":
                        pantsB = i;
                        break;
                    case "パンツC":
                        pantsC = i;
                        break;
                    case "パンツCマスク":
                        pantsCmask = i;
                        break;
                    case "裏パンツB":
                        pantsB_U = i;
                        break;
                    case "裏パンツC":
                        pantsC_U = i;
                        break;
                    case "裏パンツCマスク":
                        pantsCmask_U = i;
                        break;
                    case "もも追加マスク":
                        pantsD1 = i;
                        break;
                    case "もも追加":
                        pantsD2 = i;
                        break;
                    case "裏もも追加マスク":
                        pantsD3 = i;
                        break;
                    case "手1":
                        hand1 = i;
                        break;
                    case "手2":
                        hand2 = i;
                        break;
                    case "手3":
                        hand3 = i;
                        break;
                    case "手4":
                        hand4 = i;
                        break;
                    case "手5":
                        hand5 = i;
                        break;
                    case "裏手1":
                        hand1_U = i;
                        break;
                    case "裏手2":
                        hand2_U = i;
                        break;
                    case "裏手3":
                        hand3_U = i;
                        break;
                    case "裏手5":
                        hand5_U = i;
                        break;
                    case "足":
                        foot = i;
                        break;
                    case "裏足":
                        foot_U = i;
                        break;
                    case "裏足2":
                        foot2_U = i;
                        break;
                }
            }
            // The parameterless GetComponentsInChildren skips inactive objects, so hair or cloth
            // meshes disabled at this point are not found.
            foreach (SkinnedMeshRenderer jsmr in player.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                switch (jsmr.name)
                {
                    case "服BS":
                        ClothB = jsmr;
                        break;
                    case "服CS":
                        ClothC = jsmr;
                        break;
                    case "スカートS":
                        Skirt = jsmr;
                        break;
                    case "doll前髪S":
                        hairFront = jsmr;
                        break;
                    case "doll横髪S":
                        hairSide = jsmr;
                        break;
                    case "doll内髪S":
                        hairSide_U = jsmr;
                        break;
                    case "doll後ろ髪S":
                        hairBack = jsmr;
                        break;
                    case "飾りみぎS":
                        hairDecoration = jsmr;
                        break;
                    case "飾り左S":
                        hairDecoration_U = jsmr;
                        break;
                    case "飾り中S":
                        hairDecoration_C = jsmr;
                        break;
                }
            }
            // Runs before the per-character texture swaps below. Those swaps change only
            // mainTexture on the same material instance, so the tint and alpha set here stay.
            HairSetting(hairFront, 1);
            HairSetting(hairSide, HairSide);
            HairSetting(hairSide_U, HairSide_U);
            HairSetting(hairBack, 1);
            HairSetting(hairDecoration, HairRight);
            HairSetting(hairDecoration_U, HairLeft);
            HairSetting(hairDecoration_C, HairCenter);

            //セッティング
            if (whoAmI != "Mob")
            { 
                // Mob is left out because NpcRandomSetting dresses it below; Boss is dressed here
                // first and then redressed at random.
                setClothAll(clothPart);
            }

            // Only hair textures change per character; which meshes change differs by branch, and
            // untouched meshes keep their prefab textures.
            if (whoAmI == "Hinata")
            {
                hairDecoration.material.mainTexture = Resources.Load<Texture>("image/dollkami/飾りひなた");
                hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/前髪ひなた");
                hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/後ろ髪ひなた");
            } else if (whoAmI == "Hana")
            {
                hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/前髪はな");
                hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/後ろ髪はな");
                hairSide.material.mainTexture = Resources.Load<Texture>("image/dollkami/横髪はな");
                hairSide_U.material.mainTexture = Resources.Load<Texture>("image/dollkami/内髪はな");
            } else if(whoAmI == "Akari")
            {
                hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/前髪あかり");
                hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/後ろ髪はな");
                hairSide.material.mainTexture = Resources.Load<Texture>("image/dollkami/横髪あかり");
                hairSide_U.material.mainTexture = Resources.Load<Texture>("image/dollkami/内髪あかり");
            } else if(whoAmI == "Koyori")
            {
                hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/前髪こより");
                hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/後ろ髪こより");
                hairSide.material.mainTexture = Resources.Load<Texture>("image/dollkami/横髪こより");
            } else if (whoAmI == "Kanon")
            {
                hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/前髪かのん");
                hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/後ろ髪かのん");
                hairSide.material.mainTexture = Resources.Load<Texture>("image/dollkami/横髪かのん");
                hairSide_U.material.mainTexture = Resources.Load<Texture>("image/dollkami/内髪かのん");
            }
            else if (whoAmI == "Mob")
            {
                // Mob gets random hair and a random outfit instead of `clothPart`.
                NpcRandomSetting();
            }
            else if (whoAmI == "Boss")
            {
                hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/前髪まつもと");
                hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/後ろ髪はな");
                hairSide.material.mainTexture = Resources.Load<Texture>("image/dollkami/横髪まつもと");
                hairSide_U.material.mainTexture = Resources.Load<Texture>("image/dollkami/内髪まつもと");
                // randomHair runs only for "Mob", so the fixed hair set just above stays and only
                // the outfit is randomised.
                NpcRandomSetting();
            }
        }
    }

    /// <summary>
    /// Picks one of two outfit shapes, each with some slots fixed at 0 and others random. Each call
    /// redraws the whole outfit through setClothAll.
    /// </summary>
    public void NpcRandomSetting()
    {
        //自動制服＆カットバック
        if (whoAmI == "Mob")
        {
            randomHair();
        }
        // The integer Random.Range excludes its maximum, so this is 0 or 1, a 50/50 choice between
        // the trousers branch and the skirt branch.
        if(Random.Range(0, 2) == 1)
        {
            // Trousers branch. Slot 3 draws 1..6 ("服A1" to "服A6"), and slot 9 starts at 1, so some
            // slot-9 item is always worn. Slot 6 is 0, meaning "NullItem", and slots 0 and 8 at 0
            // give their first real items. Slots 2, 7, 11 and 12 may land on index 0, their empty
            // entry.
            setClothAll(new int[] {
                0, //パーツ
                0, //下着
                Random.Range(0, ItemList[2].Count),
                Random.Range(1, 7),
                0,
                0,
                0,
                Random.Range(0, ItemList[7].Count),
                0,
                Random.Range(1, ItemList[9].Count), //パンツ
                0,
                Random.Range(0, ItemList[11].Count),
                Random.Range(0, ItemList[12].Count)//靴
            });
        }
        else
        {
            // Skirt branch. Slot 6 draws 1..6, so a skirt is always worn. Slot 9 is 0, which makes
            // SwitchSetting load the "パンツJ"/"パンツK" layers and a "NullItem" mask.
            setClothAll(new int[] {
                0, //パーツ
                0, //下着
                Random.Range(0, ItemList[2].Count),
                Random.Range(1, 7),
                0,
                0,
                Random.Range(1, ItemList[6].Count),//スカート
                Random.Range(0, ItemList[7].Count),
                0,
                0, //パンツ
                0,
                Random.Range(0, ItemList[11].Count),
                Random.Range(0, ItemList[12].Count)//靴
            });
        }

    }

    /// <summary>
    /// Each of the three meshes draws independently, so front, back and side can come from
    /// different sets; the inner side mesh is not changed.
    /// </summary>
    public void randomHair()
    {
        // Random.Range leaves out its upper bound, so each bound is its list's length.
        hairFront.material.mainTexture = Resources.Load<Texture>("image/dollkami/" + new string[] { "前髪あかり", "前髪こより", "前髪はな", "前髪まつもと", "前髪星野お母さん", "前髪松本妹", "前髪あかりお母さん", "前髪かのん", "前髪ひなた" }[Random.Range(0, 9)]);
        hairBack.material.mainTexture = Resources.Load<Texture>("image/dollkami/" + new string[] { "後ろ髪あかりお母さん", "後ろ髪かのん", "後ろ髪はな", "後ろ髪こより", "後ろ髪ひなた", "後ろ髪みやこ", "後ろ髪白咲お母さん" }[Random.Range(0, 7)]);
        hairSide.material.mainTexture = Resources.Load<Texture>("image/dollkami/" + new string[] { "横髪あかり", "横髪かのん", "横髪こより", "横髪はな", "横髪ひなた", "横髪まつもと", "横髪みやこ" , "横髪松本妹"}[Random.Range(0, 8)]);
    }

    /// <summary>
    /// Each frame, the weights come straight from the rotations, with no clamping in this code.
    /// </summary>
    void Update()
    {
        // Tracing an example: if c and d each have z = -0.05, the face value is (-0.1) * -450 =
        // 45, and the hair value is (45 - 40) / 3 ≈ 1.67.
        float FaceBlendValue = (c.localRotation.z + d.localRotation.z) * -450;
        // Tracing an example: if a and b each have z = 0.1, the body value is 0.2 * 200 = 40.
        float BodyBlendValue = (a.localRotation.z + b.localRotation.z) *200;
        // Derived from the face value, so at rest (face 0) it is -40/3 ≈ -13.3.
        float HairBlendValue = (FaceBlendValue-40)/3;

        // The same three values go to the same indices on all three meshes, so the meshes deform
        // together.
        BS.SetBlendShapeWeight(2, FaceBlendValue);
        BS.SetBlendShapeWeight(3, BodyBlendValue);
        BS.SetBlendShapeWeight(4, HairBlendValue);
        SK.SetBlendShapeWeight(2, FaceBlendValue);
        SK.SetBlendShapeWeight(3, BodyBlendValue);
        SK.SetBlendShapeWeight(4, HairBlendValue);
        CS.SetBlendShapeWeight(2, FaceBlendValue);
        CS.SetBlendShapeWeight(3, BodyBlendValue);
        CS.SetBlendShapeWeight(4, HairBlendValue);
    }

    /// <summary>
    /// ClothParas needs at least ItemList.Count (13) entries, one valid index per slot. The slots
    /// are applied in order 0 to 12.
    /// </summary>
    void setClothAll(int[] ClothParas)
    {
        // The current slot and array are saved and put back afterwards, so the caller's array is
        // used only during the loop and the state from before the call is kept.
        int savedPart = nowSelectedPart;
        int[] savedPartInt = partInt;
        partInt = ClothParas;
        for (int i = 0; i < ItemList.Count; i++)
        {
            nowSelectedPart = i;
            SwitchSetting();
        }
        partInt = savedPartInt;
        nowSelectedPart = savedPart;
    }

    /// <summary>
    /// Reading smr.material gives this renderer its own material instance, so the tint does not
    /// spread to other renderers sharing the asset.
    /// </summary>
    void HairSetting(SkinnedMeshRenderer smr,float aValues)
    {
        Material newMa = smr.material;
        // Writes alpha into the shared hairColor field, so the colour applied here also becomes
        // hairColor's new value.
        hairColor.a = aValues;
        newMa.color = hairColor;
        smr.material = newMa;
    }

    /// <summary>
    /// Reads only `nowSelectedPart` and `partInt`, so it must be called through setClothAll, which
    /// sets both. Every load path is "image/dollcloth/" plus a name from ItemList or a fixed name.
    /// </summary>
    void SwitchSetting()
    {
        if (nowSelectedPart == 0)
        {//下着A
            // Slots 0 to 3 are single-name entries loaded as one sprite each.
            underwearA.sprite = Resources.Load<Sprite>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            underwearA.color = partColors[0];
        }
        else if (nowSelectedPart == 1)
        {
            underwearB.sprite = Resources.Load<Sprite>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            underwearB.color = partColors[1];
        }
        else if (nowSelectedPart == 2)
        {
            Collar.sprite = Resources.Load<Sprite>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            Collar.color = partColors[2];

        }
        else if (nowSelectedPart == 3)
        {//服A
            OuterwearA.sprite = Resources.Load<Sprite>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            OuterwearA.color = partColors[3];
        }
        else if (nowSelectedPart == 4)
        {//服B
            // Slots 4 to 6 are mesh layers: the texture and colour are set on this renderer's
            // material instance.
            Material newMa = ClothB.material;
            newMa.mainTexture = Resources.Load<Texture>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            newMa.color = partColors[nowSelectedPart];
            ClothB.material = newMa;
        }
        else if (nowSelectedPart == 5)
        {//服C
            Material newMa = ClothC.material;
            newMa.mainTexture = Resources.Load<Texture>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            newMa.color = partColors[nowSelectedPart];
            ClothC.material = newMa;
        }
        else if (nowSelectedPart == 6)
        {//スカート
            Material newMa = Skirt.material;
            newMa.mainTexture = Resources.Load<Texture>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            newMa.color = partColors[nowSelectedPart];
            Skirt.material = newMa;
        }
        else if (nowSelectedPart == 7)
        {//袖
            // Sleeve entries split into sleeve A, sleeve B and the sleeve B mask, in that order.
            // For example, index 4 gives "袖A1", "袖B1" and "袖B1マスク", and each goes to both the
            // front layer and the _U layer.
            string[] temp = ItemList[nowSelectedPart][partInt[nowSelectedPart]].Split(',');
            sleeveA.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
            sleeveA_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
            sleeveB.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
            sleeveB_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
            sleeveBmask.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[2]);
            sleeveBmask_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[2]);
            sleeveA.color = partColors[nowSelectedPart];
            sleeveA_U.color = partColors[nowSelectedPart];
            sleeveB.color = partColors[nowSelectedPart];
            sleeveB_U.color = partColors[nowSelectedPart];
            sleeveBmask.color = partColors[nowSelectedPart];
            sleeveBmask_U.color = partColors[nowSelectedPart];
        }
        else if (nowSelectedPart == 8)
        {//パンツ
            pantsA.sprite = Resources.Load<Sprite>("image/dollcloth/" + ItemList[nowSelectedPart][partInt[nowSelectedPart]]);
            pantsA.color = partColors[nowSelectedPart];
        }
        else if (nowSelectedPart == 9)
        {//スパッツ
            // Entries have one name (layer B only) or two (layer B, then layer C).
            string[] temp = ItemList[nowSelectedPart][partInt[nowSelectedPart]].Split(',');
            
            
            // Index 0 loads "NullItem" for the mask layer and "パンツJ"/"パンツK" for the three D
            // layers. Any other index loads "パンツ補正" for the mask and "パンツD" for all three D
            // layers.
            if (partInt[nowSelectedPart] == 0)
            {
                pantsMask.sprite = Resources.Load<Sprite>("image/dollcloth/NullItem");
                pantsD1.sprite = Resources.Load<Sprite>("image/dollcloth/パンツJ");
                pantsD2.sprite = Resources.Load<Sprite>("image/dollcloth/パンツK");
                pantsD3.sprite = Resources.Load<Sprite>("image/dollcloth/パンツJ");

            }
            else
            {
                pantsMask.sprite = Resources.Load<Sprite>("image/dollcloth/パンツ補正");
                pantsD1.sprite = Resources.Load<Sprite>("image/dollcloth/パンツD");
                pantsD2.sprite = Resources.Load<Sprite>("image/dollcloth/パンツD");
                pantsD3.sprite = Resources.Load<Sprite>("image/dollcloth/パンツD");
            }
            pantsB.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
            pantsB_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
            // A second name also fills the C mask layers with that name plus "マスク". For example,
            // index 5 gives B = "パンツB5", C = "パンツC1" and masks = "パンツC1マスク"; indices 1 to 4 have
            // one name, so the C layers load "NullItem".
            if (temp.Length>1)
            {
                pantsC.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
                pantsC_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
                pantsCmask.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1] + "マスク");
                pantsCmask_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1] + "マスク");
            }
            else
            {
                pantsC.sprite = Resources.Load<Sprite>("image/dollcloth/NullItem");
                pantsC_U.sprite = Resources.Load<Sprite>("image/dollcloth/NullItem");
                pantsCmask.sprite = Resources.Load<Sprite>("image/dollcloth/NullItem");
                pantsCmask_U.sprite = Resources.Load<Sprite>("image/dollcloth/NullItem");
            }

            pantsMask.color = partColors[nowSelectedPart];
            pantsD1.color = partColors[nowSelectedPart];
            pantsD2.color = partColors[nowSelectedPart];
            pantsD3.color = partColors[nowSelectedPart];
            pantsB.color = partColors[nowSelectedPart];
            pantsB_U.color = partColors[nowSelectedPart];
            pantsC.color = partColors[nowSelectedPart];
            pantsC_U.color = partColors[nowSelectedPart];
            pantsCmask.color = partColors[nowSelectedPart];
            pantsCmask_U.color = partColors[nowSelectedPart];
        }
        else if (nowSelectedPart == 10)
        {
            // Gloves entries hold the A layer, then the B layer. For example, index 2
            // "NullItem,手袋B1" loads "NullItem" for A and "手袋B1" for B, and tints the hands with
            // partColors[10].
            string[] temp = ItemList[nowSelectedPart][partInt[nowSelectedPart]].Split(',');
            Color colos = partColors[nowSelectedPart];
            if(partInt[nowSelectedPart] == 0)
            {
                hand1.color = skinColor;
                hand2.color = skinColor;
                hand3.color = skinColor;
                hand4.color = skinColor;
                hand5.color = skinColor;
                hand1_U.color = skinColor;
                hand2_U.color = skinColor;
                hand3_U.color = skinColor;
                hand5_U.color = skinColor;
            }
            else
            {
                hand1.color = colos;
                hand2.color = colos;
                hand3.color = colos;
                hand4.color = colos;
                hand5.color = colos;
                hand1_U.color = colos;
                hand2_U.color = colos;
                hand3_U.color = colos;
                hand5_U.color = colos;
            }
            glovesA.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
            glovesB.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
            glovesA_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
            glovesB_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
            glovesA.color = colos;
            glovesB.color= colos;
            glovesA_U.color = colos;
            glovesB_U.color = colos;
        }
        else if (nowSelectedPart == 11)
        {
            {
                // Socks follow the gloves pattern: two names for layers A and B, with the feet
                // tinted skin at index 0 and the socks' colour otherwise.
                string[] temp = ItemList[nowSelectedPart][partInt[nowSelectedPart]].Split(',');
                Color colos = partColors[nowSelectedPart];
                if (partInt[nowSelectedPart] == 0)
                {
                    foot.color = skinColor;
                    foot_U.color = skinColor;
                    foot2_U.color = skinColor;
                }
                else
                {
                    foot.color = colos;
                    foot_U.color = colos;
                    foot2_U.color = colos;
                }
                socksA.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
                socksB.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
                socksA_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
                socksB_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
                socksA.color = colos;
                socksB.color = colos;
                socksA_U.color = colos;
                socksB_U.color = colos;
            }
        }
        else if (nowSelectedPart == 12)
        {
            {//靴
                // Shoe entries are ordered shoe A, shoe A mask, shoe B, second under-layer B. For
                // example, index 1 gives "靴A1", "靴A1マスク", "靴B1" and "靴B1-2"; the fourth name goes
                // only to shoesB2_U.
                string[] temp = ItemList[nowSelectedPart][partInt[nowSelectedPart]].Split(',');
                shoesA.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
                shoesB.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[2]);
                shoesAmask.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
                shoesA_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[0]);
                shoesB_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[2]);
                shoesB2_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[3]);
                shoesAmask_U.sprite = Resources.Load<Sprite>("image/dollcloth/" + temp[1]);
                shoesA.color = partColors[nowSelectedPart];
                shoesB.color = partColors[nowSelectedPart];
                shoesAmask.color = partColors[nowSelectedPart];
                shoesA_U.color = partColors[nowSelectedPart];
                shoesB_U.color = partColors[nowSelectedPart];
                shoesB2_U.color = partColors[nowSelectedPart];
                shoesAmask_U.color = partColors[nowSelectedPart];
            }
        }
    }
}
