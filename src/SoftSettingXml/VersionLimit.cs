/*
 * Describes one version restriction: the device kind it applies to, a version string and a list of
 * codes. The constructor sets all three together, and public setters can change them afterwards.
 * The target enum numbers Lc as 0 and If, which follows it, as 1.
 */
using System;
using System.Collections.Generic;

namespace Common.SoftSettingXml
{
    /// <summary>
    /// ファイルバージョン、機器バージョンに対する命令・制御を記載したクラス
    /// </summary>
    public class VersionLimit
    {
        /// <summary>
        /// バージョン制限対象の種別
        /// </summary>
        public enum VersionLimitTargetTypes
        {
            /// <summary>光線式安全装置</summary>
            Lc = 0,
            /// <summary>インタフェースモジュール</summary>
            If,
        }

        /// <summary>バージョン制限対象</summary>
        public VersionLimitTargetTypes Target { get; set; }
        /// <summary>バージョン</summary>
        public string Version { get; set; }
        /// <summary>コード</summary>
        public List<string> Code { get; set; }


        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="target">バージョン制限対象</param>
        /// <param name="version">バージョン</param>
        /// <param name="code">コード</param>
        public VersionLimit(VersionLimitTargetTypes target, string version, List<string> code)
        {
            this.Target = target;
            this.Version = version;
            // Keeps the caller's list itself, so later changes to that list show through Code.
            this.Code = code;
        }


    }
}
