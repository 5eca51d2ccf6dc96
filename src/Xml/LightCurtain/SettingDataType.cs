/*
 * One enum names four kinds of light curtain setting data.
 */
namespace Common.Xml.LightCurtain
{
    /// <summary>
    /// ライトカーテンの設定を行います。
    /// 設定データ種別を定義します。
    /// </summary>
    public enum SettingDataType
    {
        Original,
        Temp,
        Shogo,
        Shipment
    }
}
