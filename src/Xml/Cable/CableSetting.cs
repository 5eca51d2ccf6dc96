using System;
using System.Collections.Generic;

namespace Common.Xml.Cable
{
    /// <summary>
    /// ケーブル
    /// </summary>
    [Serializable]
    public class CableSetting
    {
        /// <summary>
        /// 照射器出力極性の設定項目
        /// </summary>
        public enum OutputPolaritySet
        {
            /// <summary>PNP</summary>
            PNP,
            /// <summary>NPN</summary>
            NPN,
            /// <summary>Cable Select</summary>
            CableSelect = 3,
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        /// <param name="projectorCableCoreNum"></param>
        /// <param name="receiveCableCoreNum"></param>
        /// <param name="projectorLamp"></param>
        /// <param name="receiverLamp"></param>
        /// <param name="polarity"></param>
        /// <param name="synchro"></param>
        /// <param name="mutingEnabled"></param>
        /// <param name="interLockEnabled"></param>
        /// <param name="edmEnabled"></param>
        /// <param name="description"></param>
        /// <param name="projectorAuxOutputs"></param>
        /// <param name="receiverAuxOutputs"></param>
        /// <param name="projectorWireSettings"></param>
        /// <param name="receiverWireSettings"></param>
        public CableSetting(
            int no, string name, int projectorCableCoreNum, int receiveCableCoreNum, int projectorLamp, int receiverLamp
            , CableSetting.OutputPolaritySet polarity, int synchro, bool mutingEnabled, bool interLockEnabled, bool edmEnabled, string description,
            List<AuxOutput> projectorAuxOutputs, List<AuxOutput> receiverAuxOutputs ,
            List<WireSetting> projectorWireSettings, List <WireSetting> receiverWireSettings)
        {
            // The lists are stored by reference, not copied.
            No = no;
            Name = name;
            ProjectorCableCoreNum = projectorCableCoreNum;
            ReceiverCableCoreNum = receiveCableCoreNum;
            ProjectorLamp = projectorLamp;
            ReceiverLamp = receiverLamp;
            Polarity = polarity;
            Synchro = synchro;
            MutingEnabled = mutingEnabled;
            InterLockEnabled = interLockEnabled;
            EdmEnabled = edmEnabled;
            Description = description;
            ProjectorAuxOutputs = projectorAuxOutputs;
            ReceiverAuxOutputs = receiverAuxOutputs;
            ProjectorWireSettings = projectorWireSettings;
            ReceiverWireSettings = receiverWireSettings;

        }

        /// <summary>
        /// ケーブルNO
        /// </summary>
        public int No { get; private set; }

        /// <summary>
        /// ケーブル名
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 照射器ケーブル芯数
        /// </summary>
        public int ProjectorCableCoreNum { get; private set; }

        /// <summary>
        /// 受光器ケーブル芯数
        /// </summary>
        public int ReceiverCableCoreNum { get; private set; }
        
        /// <summary>
        /// 照射器補助入力数
        /// </summary>
        public int ProjectorLamp { get; private set; }

        /// <summary>
        /// 受光器補助入力数
        /// </summary>
        public int ReceiverLamp { get; private set; }

        /// <summary>
        /// 出力極性
        /// </summary>
        public OutputPolaritySet Polarity { get; private set; }

        /// <summary>
        /// シンクロ制御
        /// </summary>
        public int Synchro { get; private set; }

        /// <summary>
        /// ミューティング
        /// </summary>
        public bool MutingEnabled { get; private set; }

        /// <summary>
        /// インターロック
        /// </summary>
        public bool InterLockEnabled { get; private set; }

        /// <summary>
        /// EDM機能
        /// </summary>
        public bool EdmEnabled { get; private set; }

        /// <summary>
        /// 説明
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// 照射器出力AUX
        /// </summary>
        public List<AuxOutput> ProjectorAuxOutputs { get; private set; }
        
        /// <summary>
        /// 受光器出力AUX
        /// </summary>
        public List<AuxOutput> ReceiverAuxOutputs { get; private set; }

        /// <summary>
        /// 入力装置設定
        /// </summary>
        public List<WireSetting> ProjectorWireSettings { get; private set; }

        /// <summary>
        /// 受光器入力装置設定
        /// </summary>
        public List<WireSetting> ReceiverWireSettings { get; private set; }

    }
}
