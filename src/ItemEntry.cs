/*
 * Pair of an integer ID and a name whose setters are private, with static lookups by ID over a
 * list.
 */
using System;
using System.Collections.Generic;

public sealed class ItemEntry
{
    #region メンバ変数・プロパティ

    private int id;
    public int ID { get { return this.id; } private set { this.id = value; } }

    private string name;
    public string Name { get { return this.name; } private set { this.name = value; } }

    #endregion


    #region メソッド

    /// <summary>
    /// 初期化
    /// </summary>
    public ItemEntry(int id, String name)
    {
        // Init forwards both values under the key that tags InitBody, which assigns ID and Name.
        Init(id, name);
    }


    #region クラスメソッド

    /// <summary>
    /// IDがリスト中に存在すか
    /// </summary>
    public static bool Contains(List<ItemEntry> list, int id)
    {
        return Find(list, id) != null;
    }

    /// <summary>
    /// IDが一致するオブジェクトを返す
    /// </summary>
    public static ItemEntry Find(List<ItemEntry> list, int id)
    {
        // List.Find returns the first entry whose ID matches, or null when none does (an empty
        // list included); Contains turns that into a bool.
        return list.Find(entry => entry.ID == id);
    }

    #endregion


    #region プライベートメソッド

    /// <summary>
    /// パラメータの初期化
    /// </summary>
    private void Init(int id, string name)
    {
        ResourceLoader.GetInvoker().Invoke(
            ResourceLoader.GetStream(),
            "TMqAQT:_aJ",
            new object[] { this, id, name });
    }

    /// <summary>
    /// パラメータの初期化 (本体)
    /// </summary>
    [Body("TMqAQT:_aJ")]
    private void InitBody(int id, string name)
    {
        ID = id;
        Name = name;
    }

    #endregion

    #endregion
}
