namespace BtjGraph
{
    /// <summary>
    /// グラフ軸のラベルを管理するクラスです。
    /// </summary>
    class GraphLabel
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public GraphLabel() { }
    }
}
