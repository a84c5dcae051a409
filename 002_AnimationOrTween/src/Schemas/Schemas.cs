namespace Schemas {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TutorialConfigTalkFrame {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int typeField;
        
        private bool typeFieldSpecified;
        
        private string textField;
        
        private string testingField;
        
        private string conditionField;
        
        public TutorialConfigTalkFrame() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Testing {
            get {
                return this.testingField;
            }
            set {
                this.testingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyRewardsGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigDailyRewardsGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class AiConfig {
        
        private AiConfigAI[] aiField;
        
        public AiConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AI")]
        public AiConfigAI[] Ai {
            get {
                return this.aiField;
            }
            set {
                this.aiField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAI {
        
        private AiConfigAIStage[] stageField;
        
        private int idField;
        
        public AiConfigAI() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Stage")]
        public AiConfigAIStage[] Stage {
            get {
                return this.stageField;
            }
            set {
                this.stageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStage {
        
        private AiConfigAIStagePassivity[] passivityField;
        
        private AiConfigAIStageInitiative[] initiativeField;
        
        private AiConfigAIStageChangeStage[] changeStageField;
        
        private int hpField;
        
        public AiConfigAIStage() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Passivity")]
        public AiConfigAIStagePassivity[] Passivity {
            get {
                return this.passivityField;
            }
            set {
                this.passivityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Initiative")]
        public AiConfigAIStageInitiative[] Initiative {
            get {
                return this.initiativeField;
            }
            set {
                this.initiativeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ChangeStage")]
        public AiConfigAIStageChangeStage[] ChangeStage {
            get {
                return this.changeStageField;
            }
            set {
                this.changeStageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Hp {
            get {
                return this.hpField;
            }
            set {
                this.hpField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStagePassivity {
        
        private AiConfigAIStagePassivityAction[] actionField;
        
        private int probabilityField;
        
        public AiConfigAIStagePassivity() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public AiConfigAIStagePassivityAction[] Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Probability {
            get {
                return this.probabilityField;
            }
            set {
                this.probabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStagePassivityAction {
        
        private string typeField;
        
        private string valueField;
        
        public AiConfigAIStagePassivityAction() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStageInitiative {
        
        private AiConfigAIStageInitiativeAction[] actionField;
        
        private int probabilityField;
        
        public AiConfigAIStageInitiative() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public AiConfigAIStageInitiativeAction[] Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Probability {
            get {
                return this.probabilityField;
            }
            set {
                this.probabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStageInitiativeAction {
        
        private string typeField;
        
        private string valueField;
        
        public AiConfigAIStageInitiativeAction() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStageChangeStage {
        
        private AiConfigAIStageChangeStageAction[] actionField;
        
        private int probabilityField;
        
        public AiConfigAIStageChangeStage() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Action")]
        public AiConfigAIStageChangeStageAction[] Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Probability {
            get {
                return this.probabilityField;
            }
            set {
                this.probabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class AiConfigAIStageChangeStageAction {
        
        private string typeField;
        
        private string valueField;
        
        public AiConfigAIStageChangeStageAction() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DefTypeConfig {
        
        private DefTypeConfigDefType[] defTypeField;
        
        public DefTypeConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DefType")]
        public DefTypeConfigDefType[] DefType {
            get {
                return this.defTypeField;
            }
            set {
                this.defTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DefTypeConfigDefType {
        
        private DefTypeConfigDefTypeDefEffect[] defEffectField;
        
        private int idField;
        
        public DefTypeConfigDefType() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DefEffect")]
        public DefTypeConfigDefTypeDefEffect[] DefEffect {
            get {
                return this.defEffectField;
            }
            set {
                this.defEffectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class DefTypeConfigDefTypeDefEffect {
        
        private int defHurtField;
        
        private int defTimesField;
        
        public DefTypeConfigDefTypeDefEffect() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefHurt {
            get {
                return this.defHurtField;
            }
            set {
                this.defHurtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefTimes {
            get {
                return this.defTimesField;
            }
            set {
                this.defTimesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class EnergyConfig {
        
        private EnergyConfigBase baseField;
        
        private EnergyConfigKill killField;
        
        private EnergyConfigRecover recoverField;
        
        public EnergyConfig() {
        }
        
        public EnergyConfigBase Base {
            get {
                return this.baseField;
            }
            set {
                this.baseField = value;
            }
        }
        
        public EnergyConfigKill Kill {
            get {
                return this.killField;
            }
            set {
                this.killField = value;
            }
        }
        
        public EnergyConfigRecover Recover {
            get {
                return this.recoverField;
            }
            set {
                this.recoverField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class EnergyConfigBase {
        
        private int maxField;
        
        public EnergyConfigBase() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class EnergyConfigKill {
        
        private int valueField;
        
        public EnergyConfigKill() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class EnergyConfigRecover {
        
        private int timeField;
        
        private int valueField;
        
        public EnergyConfigRecover() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GoodsConfig {
        
        private GoodsConfigGoods[] goodsField;
        
        private GoodsConfigBaseAttr[] baseAttrField;
        
        public GoodsConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public GoodsConfigGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BaseAttr")]
        public GoodsConfigBaseAttr[] BaseAttr {
            get {
                return this.baseAttrField;
            }
            set {
                this.baseAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsConfigGoods {
        
        private int idField;
        
        private string nameField;
        
        private int typeField;
        
        private int lvField;
        
        private int bagTypeField;
        
        private int qualityField;
        
        private int strengthenField;
        
        private int specialEffectField;
        
        private bool splitField;
        
        private int baseAttrField;
        
        private string explainField;
        
        private int priceGoldField;
        
        private int priceRmbField;
        
        private string iconField;
        
        private int stackField;
        
        public GoodsConfigGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BagType {
            get {
                return this.bagTypeField;
            }
            set {
                this.bagTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Quality {
            get {
                return this.qualityField;
            }
            set {
                this.qualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Strengthen {
            get {
                return this.strengthenField;
            }
            set {
                this.strengthenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SpecialEffect {
            get {
                return this.specialEffectField;
            }
            set {
                this.specialEffectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Split {
            get {
                return this.splitField;
            }
            set {
                this.splitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BaseAttr {
            get {
                return this.baseAttrField;
            }
            set {
                this.baseAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Explain {
            get {
                return this.explainField;
            }
            set {
                this.explainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PriceGold {
            get {
                return this.priceGoldField;
            }
            set {
                this.priceGoldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PriceRmb {
            get {
                return this.priceRmbField;
            }
            set {
                this.priceRmbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Stack {
            get {
                return this.stackField;
            }
            set {
                this.stackField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsConfigBaseAttr {
        
        private int idField;
        
        private int hpField;
        
        private int mpField;
        
        private int blkField;
        
        private int atkField;
        
        private int defField;
        
        private int magAtkField;
        
        private int magDefField;
        
        private int critField;
        
        private int critDmgField;
        
        private int regainHpField;
        
        private int regainMpField;
        
        private int regainBlockField;
        
        public GoodsConfigBaseAttr() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Hp {
            get {
                return this.hpField;
            }
            set {
                this.hpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Mp {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Blk {
            get {
                return this.blkField;
            }
            set {
                this.blkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Atk {
            get {
                return this.atkField;
            }
            set {
                this.atkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Def {
            get {
                return this.defField;
            }
            set {
                this.defField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MagAtk {
            get {
                return this.magAtkField;
            }
            set {
                this.magAtkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MagDef {
            get {
                return this.magDefField;
            }
            set {
                this.magDefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Crit {
            get {
                return this.critField;
            }
            set {
                this.critField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CritDmg {
            get {
                return this.critDmgField;
            }
            set {
                this.critDmgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainHp {
            get {
                return this.regainHpField;
            }
            set {
                this.regainHpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainMp {
            get {
                return this.regainMpField;
            }
            set {
                this.regainMpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainBlock {
            get {
                return this.regainBlockField;
            }
            set {
                this.regainBlockField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GoodsStrengthenConfig {
        
        private GoodsStrengthenConfigLvRange[] lvRangeField;
        
        public GoodsStrengthenConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LvRange")]
        public GoodsStrengthenConfigLvRange[] LvRange {
            get {
                return this.lvRangeField;
            }
            set {
                this.lvRangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsStrengthenConfigLvRange {
        
        private GoodsStrengthenConfigLvRangeStrengthen[] strengthenConfigField;
        
        private GoodsStrengthenConfigLvRangeSpendBase[] spendBaseConfigField;
        
        private int lvMinField;
        
        private int lvMaxField;
        
        public GoodsStrengthenConfigLvRange() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Strengthen")]
        public GoodsStrengthenConfigLvRangeStrengthen[] StrengthenConfig {
            get {
                return this.strengthenConfigField;
            }
            set {
                this.strengthenConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SpendBase")]
        public GoodsStrengthenConfigLvRangeSpendBase[] SpendBaseConfig {
            get {
                return this.spendBaseConfigField;
            }
            set {
                this.spendBaseConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LvMin {
            get {
                return this.lvMinField;
            }
            set {
                this.lvMinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LvMax {
            get {
                return this.lvMaxField;
            }
            set {
                this.lvMaxField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsStrengthenConfigLvRangeStrengthen {
        
        private int strLvField;
        
        private int promoteAttrField;
        
        private int goldRatioField;
        
        private int rmbRatioField;
        
        private int goodsNumField;
        
        public GoodsStrengthenConfigLvRangeStrengthen() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StrLv {
            get {
                return this.strLvField;
            }
            set {
                this.strLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PromoteAttr {
            get {
                return this.promoteAttrField;
            }
            set {
                this.promoteAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoldRatio {
            get {
                return this.goldRatioField;
            }
            set {
                this.goldRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RmbRatio {
            get {
                return this.rmbRatioField;
            }
            set {
                this.rmbRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoodsNum {
            get {
                return this.goodsNumField;
            }
            set {
                this.goodsNumField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsStrengthenConfigLvRangeSpendBase {
        
        private int lvField;
        
        private int maxStrLvField;
        
        private int goodsField;
        
        private int goldField;
        
        private int rmbField;
        
        public GoodsStrengthenConfigLvRangeSpendBase() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MaxStrLv {
            get {
                return this.maxStrLvField;
            }
            set {
                this.maxStrLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Gold {
            get {
                return this.goldField;
            }
            set {
                this.goldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rmb {
            get {
                return this.rmbField;
            }
            set {
                this.rmbField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GoodsMakeConfig {
        
        private GoodsMakeConfigGoods[] goodsField;
        
        public GoodsMakeConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public GoodsMakeConfigGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsMakeConfigGoods {
        
        private GoodsMakeConfigGoodsExchangeGoods[] exchangeGoodsField;
        
        private int idField;
        
        private int makeGoodsField;
        
        private int numField;
        
        private int priceGoldField;
        
        public GoodsMakeConfigGoods() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ExchangeGoods")]
        public GoodsMakeConfigGoodsExchangeGoods[] ExchangeGoods {
            get {
                return this.exchangeGoodsField;
            }
            set {
                this.exchangeGoodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MakeGoods {
            get {
                return this.makeGoodsField;
            }
            set {
                this.makeGoodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PriceGold {
            get {
                return this.priceGoldField;
            }
            set {
                this.priceGoldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsMakeConfigGoodsExchangeGoods {
        
        private int idField;
        
        private int numField;
        
        public GoodsMakeConfigGoodsExchangeGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GoodsRefineConfig {
        
        private GoodsRefineConfigGoodsQuality[] goodsQualityField;
        
        private GoodsRefineConfigRefine[] refineConfigField;
        
        private GoodsRefineConfigSpendBase[] spendBaseConfigField;
        
        public GoodsRefineConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GoodsQuality")]
        public GoodsRefineConfigGoodsQuality[] GoodsQuality {
            get {
                return this.goodsQualityField;
            }
            set {
                this.goodsQualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Refine")]
        public GoodsRefineConfigRefine[] RefineConfig {
            get {
                return this.refineConfigField;
            }
            set {
                this.refineConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SpendBase")]
        public GoodsRefineConfigSpendBase[] SpendBaseConfig {
            get {
                return this.spendBaseConfigField;
            }
            set {
                this.spendBaseConfigField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsRefineConfigGoodsQuality {
        
        private GoodsRefineConfigGoodsQualityQualityAdd[] qualityAddField;
        
        private string typeField;
        
        public GoodsRefineConfigGoodsQuality() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("QualityAdd")]
        public GoodsRefineConfigGoodsQualityQualityAdd[] QualityAdd {
            get {
                return this.qualityAddField;
            }
            set {
                this.qualityAddField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsRefineConfigGoodsQualityQualityAdd {
        
        private int idField;
        
        private int promoteAttrField;
        
        public GoodsRefineConfigGoodsQualityQualityAdd() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PromoteAttr {
            get {
                return this.promoteAttrField;
            }
            set {
                this.promoteAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsRefineConfigRefine {
        
        private int lvField;
        
        private int goldRatioField;
        
        private int goodsNumField;
        
        public GoodsRefineConfigRefine() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoldRatio {
            get {
                return this.goldRatioField;
            }
            set {
                this.goldRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoodsNum {
            get {
                return this.goodsNumField;
            }
            set {
                this.goodsNumField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsRefineConfigSpendBase {
        
        private int lvField;
        
        private int goodsField;
        
        private int goldField;
        
        public GoodsRefineConfigSpendBase() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Gold {
            get {
                return this.goldField;
            }
            set {
                this.goldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GoodsUpgradeConfig {
        
        private GoodsUpgradeConfigGoods[] goodsField;
        
        public GoodsUpgradeConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public GoodsUpgradeConfigGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GoodsUpgradeConfigGoods {
        
        private int idField;
        
        private int upgradeGoodsField;
        
        private int numField;
        
        private int priceGoldField;
        
        public GoodsUpgradeConfigGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UpgradeGoods {
            get {
                return this.upgradeGoodsField;
            }
            set {
                this.upgradeGoodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PriceGold {
            get {
                return this.priceGoldField;
            }
            set {
                this.priceGoldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class GroceriesConfig {
        
        private GroceriesConfigGroceries[] groceriesField;
        
        public GroceriesConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Groceries")]
        public GroceriesConfigGroceries[] Groceries {
            get {
                return this.groceriesField;
            }
            set {
                this.groceriesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GroceriesConfigGroceries {
        
        private GroceriesConfigGroceriesGroceries[] groceriesField;
        
        private int idField;
        
        public GroceriesConfigGroceries() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Groceries")]
        public GroceriesConfigGroceriesGroceries[] Groceries {
            get {
                return this.groceriesField;
            }
            set {
                this.groceriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GroceriesConfigGroceriesGroceries {
        
        private GroceriesConfigGroceriesGroceriesContent[] contentField;
        
        private int labelTypeField;
        
        public GroceriesConfigGroceriesGroceries() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public GroceriesConfigGroceriesGroceriesContent[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                this.labelTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class GroceriesConfigGroceriesGroceriesContent {
        
        private int idField;
        
        private int goodsIdField;
        
        private int priceGoldField;
        
        public GroceriesConfigGroceriesGroceriesContent() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoodsId {
            get {
                return this.goodsIdField;
            }
            set {
                this.goodsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PriceGold {
            get {
                return this.priceGoldField;
            }
            set {
                this.priceGoldField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class HelpConfig {
        
        private HelpConfigContent[] contentField;
        
        public HelpConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public HelpConfigContent[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class HelpConfigContent {
        
        private HelpConfigContentSecondaryContent[] secondaryContentField;
        
        private string nameField;
        
        private string positionField;
        
        public HelpConfigContent() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SecondaryContent")]
        public HelpConfigContentSecondaryContent[] SecondaryContent {
            get {
                return this.secondaryContentField;
            }
            set {
                this.secondaryContentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class HelpConfigContentSecondaryContent {
        
        private string headField;
        
        private string suggestContentField;
        
        public HelpConfigContentSecondaryContent() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Head {
            get {
                return this.headField;
            }
            set {
                this.headField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SuggestContent {
            get {
                return this.suggestContentField;
            }
            set {
                this.suggestContentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class HeroConfig {
        
        private HeroConfigHeros[] herosField;
        
        private HeroConfigBaseAttrPercent[] baseAttrPercentField;
        
        public HeroConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Heros")]
        public HeroConfigHeros[] Heros {
            get {
                return this.herosField;
            }
            set {
                this.herosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BaseAttrPercent")]
        public HeroConfigBaseAttrPercent[] BaseAttrPercent {
            get {
                return this.baseAttrPercentField;
            }
            set {
                this.baseAttrPercentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class HeroConfigHeros {
        
        private string idField;
        
        private string modelField;
        
        private string infoField;
        
        public HeroConfigHeros() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class HeroConfigBaseAttrPercent {
        
        private int idField;
        
        private int hpField;
        
        private int mpField;
        
        private int blkField;
        
        private int atkField;
        
        private int defField;
        
        private int magAtkField;
        
        private int magDefField;
        
        private int critField;
        
        private int critDmgField;
        
        private int moveSpeedField;
        
        private int jumpSpeed1Field;
        
        private int jumpSpeed2Field;
        
        private int regainHpField;
        
        private int regainMpField;
        
        private int regainBlockField;
        
        public HeroConfigBaseAttrPercent() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Hp {
            get {
                return this.hpField;
            }
            set {
                this.hpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Mp {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Blk {
            get {
                return this.blkField;
            }
            set {
                this.blkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Atk {
            get {
                return this.atkField;
            }
            set {
                this.atkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Def {
            get {
                return this.defField;
            }
            set {
                this.defField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MagAtk {
            get {
                return this.magAtkField;
            }
            set {
                this.magAtkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MagDef {
            get {
                return this.magDefField;
            }
            set {
                this.magDefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Crit {
            get {
                return this.critField;
            }
            set {
                this.critField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CritDmg {
            get {
                return this.critDmgField;
            }
            set {
                this.critDmgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MoveSpeed {
            get {
                return this.moveSpeedField;
            }
            set {
                this.moveSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int JumpSpeed1 {
            get {
                return this.jumpSpeed1Field;
            }
            set {
                this.jumpSpeed1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int JumpSpeed2 {
            get {
                return this.jumpSpeed2Field;
            }
            set {
                this.jumpSpeed2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainHp {
            get {
                return this.regainHpField;
            }
            set {
                this.regainHpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainMp {
            get {
                return this.regainMpField;
            }
            set {
                this.regainMpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainBlock {
            get {
                return this.regainBlockField;
            }
            set {
                this.regainBlockField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class HeroBaseAttrConfig {
        
        private HeroBaseAttrConfigHeroBaseAttr[] heroBaseAttrField;
        
        public HeroBaseAttrConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HeroBaseAttr")]
        public HeroBaseAttrConfigHeroBaseAttr[] HeroBaseAttr {
            get {
                return this.heroBaseAttrField;
            }
            set {
                this.heroBaseAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class HeroBaseAttrConfigHeroBaseAttr {
        
        private int lvField;
        
        private int expField;
        
        private int hpField;
        
        private int mpField;
        
        private int blkField;
        
        private int atkField;
        
        private int defField;
        
        private int magAtkField;
        
        private int magDefField;
        
        private int critField;
        
        private int critDmgField;
        
        private int moveSpeedField;
        
        private int jumpSpeed1Field;
        
        private int jumpSpeed2Field;
        
        private int regainHpField;
        
        private int regainMpField;
        
        private int regainBlockField;
        
        public HeroBaseAttrConfigHeroBaseAttr() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Exp {
            get {
                return this.expField;
            }
            set {
                this.expField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Hp {
            get {
                return this.hpField;
            }
            set {
                this.hpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Mp {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Blk {
            get {
                return this.blkField;
            }
            set {
                this.blkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Atk {
            get {
                return this.atkField;
            }
            set {
                this.atkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Def {
            get {
                return this.defField;
            }
            set {
                this.defField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MagAtk {
            get {
                return this.magAtkField;
            }
            set {
                this.magAtkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MagDef {
            get {
                return this.magDefField;
            }
            set {
                this.magDefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Crit {
            get {
                return this.critField;
            }
            set {
                this.critField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CritDmg {
            get {
                return this.critDmgField;
            }
            set {
                this.critDmgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MoveSpeed {
            get {
                return this.moveSpeedField;
            }
            set {
                this.moveSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int JumpSpeed1 {
            get {
                return this.jumpSpeed1Field;
            }
            set {
                this.jumpSpeed1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int JumpSpeed2 {
            get {
                return this.jumpSpeed2Field;
            }
            set {
                this.jumpSpeed2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainHp {
            get {
                return this.regainHpField;
            }
            set {
                this.regainHpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainMp {
            get {
                return this.regainMpField;
            }
            set {
                this.regainMpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RegainBlock {
            get {
                return this.regainBlockField;
            }
            set {
                this.regainBlockField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MonsterConfig {
        
        private MonsterConfigMonsters[] monstersField;
        
        public MonsterConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Monsters")]
        public MonsterConfigMonsters[] Monsters {
            get {
                return this.monstersField;
            }
            set {
                this.monstersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterConfigMonsters {
        
        private int idField;
        
        private string nameField;
        
        private string modelField;
        
        private int aiIdField;
        
        private int moveTypeField;
        
        private int typeField;
        
        private bool typeFieldSpecified;
        
        private int defTypeField;
        
        private bool defTypeFieldSpecified;
        
        private int hpPercentField;
        
        private int mpPercentField;
        
        private int blockPercentField;
        
        private int atkPercentField;
        
        private int defPercentField;
        
        private int critPercentField;
        
        private int critDamagePercentField;
        
        private int moveSpeedPercentField;
        
        private int jumpSpeedPercentField;
        
        private int secondRegainHpPercentField;
        
        private int secondRegainMpPercentField;
        
        private int secondRegainBlockPercentField;
        
        public MonsterConfigMonsters() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AiId {
            get {
                return this.aiIdField;
            }
            set {
                this.aiIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MoveType {
            get {
                return this.moveTypeField;
            }
            set {
                this.moveTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefType {
            get {
                return this.defTypeField;
            }
            set {
                this.defTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefTypeSpecified {
            get {
                return this.defTypeFieldSpecified;
            }
            set {
                this.defTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HpPercent {
            get {
                return this.hpPercentField;
            }
            set {
                this.hpPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MpPercent {
            get {
                return this.mpPercentField;
            }
            set {
                this.mpPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BlockPercent {
            get {
                return this.blockPercentField;
            }
            set {
                this.blockPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AtkPercent {
            get {
                return this.atkPercentField;
            }
            set {
                this.atkPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DefPercent {
            get {
                return this.defPercentField;
            }
            set {
                this.defPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CritPercent {
            get {
                return this.critPercentField;
            }
            set {
                this.critPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CritDamagePercent {
            get {
                return this.critDamagePercentField;
            }
            set {
                this.critDamagePercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MoveSpeedPercent {
            get {
                return this.moveSpeedPercentField;
            }
            set {
                this.moveSpeedPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int JumpSpeedPercent {
            get {
                return this.jumpSpeedPercentField;
            }
            set {
                this.jumpSpeedPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SecondRegainHpPercent {
            get {
                return this.secondRegainHpPercentField;
            }
            set {
                this.secondRegainHpPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SecondRegainMpPercent {
            get {
                return this.secondRegainMpPercentField;
            }
            set {
                this.secondRegainMpPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SecondRegainBlockPercent {
            get {
                return this.secondRegainBlockPercentField;
            }
            set {
                this.secondRegainBlockPercentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MonsterBaseAttrConfig {
        
        private MonsterBaseAttrConfigMonsterBaseAttr[] monsterBaseAttrField;
        
        public MonsterBaseAttrConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterBaseAttr")]
        public MonsterBaseAttrConfigMonsterBaseAttr[] MonsterBaseAttr {
            get {
                return this.monsterBaseAttrField;
            }
            set {
                this.monsterBaseAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterBaseAttrConfigMonsterBaseAttr {
        
        private int lvField;
        
        private int hpField;
        
        private int mpField;
        
        private int blockField;
        
        private int atkField;
        
        private int defField;
        
        private int critField;
        
        private int critDamageField;
        
        private int moveSpeedField;
        
        private int jumpSpeedField;
        
        private int secondRegainHpField;
        
        private int secondRegainMpField;
        
        private int secondRegainBlockField;
        
        public MonsterBaseAttrConfigMonsterBaseAttr() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Hp {
            get {
                return this.hpField;
            }
            set {
                this.hpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Mp {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Block {
            get {
                return this.blockField;
            }
            set {
                this.blockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Atk {
            get {
                return this.atkField;
            }
            set {
                this.atkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Def {
            get {
                return this.defField;
            }
            set {
                this.defField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Crit {
            get {
                return this.critField;
            }
            set {
                this.critField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int CritDamage {
            get {
                return this.critDamageField;
            }
            set {
                this.critDamageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MoveSpeed {
            get {
                return this.moveSpeedField;
            }
            set {
                this.moveSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int JumpSpeed {
            get {
                return this.jumpSpeedField;
            }
            set {
                this.jumpSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SecondRegainHp {
            get {
                return this.secondRegainHpField;
            }
            set {
                this.secondRegainHpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SecondRegainMp {
            get {
                return this.secondRegainMpField;
            }
            set {
                this.secondRegainMpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SecondRegainBlock {
            get {
                return this.secondRegainBlockField;
            }
            set {
                this.secondRegainBlockField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MonsterGroupConfig {
        
        private MonsterGroupConfigMonsterGroup[] monsterGroupField;
        
        public MonsterGroupConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterGroup")]
        public MonsterGroupConfigMonsterGroup[] MonsterGroup {
            get {
                return this.monsterGroupField;
            }
            set {
                this.monsterGroupField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterGroupConfigMonsterGroup {
        
        private MonsterGroupConfigMonsterGroupMonsterWave[] monsterWaveField;
        
        private int idField;
        
        public MonsterGroupConfigMonsterGroup() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterWave")]
        public MonsterGroupConfigMonsterGroupMonsterWave[] MonsterWave {
            get {
                return this.monsterWaveField;
            }
            set {
                this.monsterWaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterGroupConfigMonsterGroupMonsterWave {
        
        private MonsterGroupConfigMonsterGroupMonsterWaveMonsterList[] monsterListField;
        
        private int waveIdField;
        
        public MonsterGroupConfigMonsterGroupMonsterWave() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterList")]
        public MonsterGroupConfigMonsterGroupMonsterWaveMonsterList[] MonsterList {
            get {
                return this.monsterListField;
            }
            set {
                this.monsterListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int WaveId {
            get {
                return this.waveIdField;
            }
            set {
                this.waveIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterGroupConfigMonsterGroupMonsterWaveMonsterList {
        
        private int monsterIdField;
        
        private float xField;
        
        private bool xFieldSpecified;
        
        private float yField;
        
        private int relativeLvField;
        
        private int cdField;
        
        private bool cdFieldSpecified;
        
        public MonsterGroupConfigMonsterGroupMonsterWaveMonsterList() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MonsterId {
            get {
                return this.monsterIdField;
            }
            set {
                this.monsterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSpecified {
            get {
                return this.xFieldSpecified;
            }
            set {
                this.xFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int RelativeLv {
            get {
                return this.relativeLvField;
            }
            set {
                this.relativeLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Cd {
            get {
                return this.cdField;
            }
            set {
                this.cdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CdSpecified {
            get {
                return this.cdFieldSpecified;
            }
            set {
                this.cdFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MonsterDropConfig {
        
        private MonsterDropConfigLvDrop[] lvDropField;
        
        private MonsterDropConfigMonsterDrop[] monsterDropField;
        
        private MonsterDropConfigCommonDrop[] commonDropField;
        
        public MonsterDropConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LvDrop")]
        public MonsterDropConfigLvDrop[] LvDrop {
            get {
                return this.lvDropField;
            }
            set {
                this.lvDropField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterDrop")]
        public MonsterDropConfigMonsterDrop[] MonsterDrop {
            get {
                return this.monsterDropField;
            }
            set {
                this.monsterDropField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CommonDrop")]
        public MonsterDropConfigCommonDrop[] CommonDrop {
            get {
                return this.commonDropField;
            }
            set {
                this.commonDropField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterDropConfigLvDrop {
        
        private int lvField;
        
        private int expField;
        
        private int goldMinField;
        
        private int goldMaxField;
        
        public MonsterDropConfigLvDrop() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Exp {
            get {
                return this.expField;
            }
            set {
                this.expField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoldMin {
            get {
                return this.goldMinField;
            }
            set {
                this.goldMinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoldMax {
            get {
                return this.goldMaxField;
            }
            set {
                this.goldMaxField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterDropConfigMonsterDrop {
        
        private MonsterDropConfigMonsterDropMonsterDropLv[] monsterDropLvField;
        
        private int idField;
        
        public MonsterDropConfigMonsterDrop() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterDropLv")]
        public MonsterDropConfigMonsterDropMonsterDropLv[] MonsterDropLv {
            get {
                return this.monsterDropLvField;
            }
            set {
                this.monsterDropLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterDropConfigMonsterDropMonsterDropLv {
        
        private MonsterDropConfigMonsterDropMonsterDropLvDropList[] dropListField;
        
        private int lvField;
        
        public MonsterDropConfigMonsterDropMonsterDropLv() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DropList")]
        public MonsterDropConfigMonsterDropMonsterDropLvDropList[] DropList {
            get {
                return this.dropListField;
            }
            set {
                this.dropListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterDropConfigMonsterDropMonsterDropLvDropList {
        
        private int idField;
        
        private int probabilityField;
        
        public MonsterDropConfigMonsterDropMonsterDropLvDropList() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Probability {
            get {
                return this.probabilityField;
            }
            set {
                this.probabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterDropConfigCommonDrop {
        
        private MonsterDropConfigCommonDropDropList[] dropListField;
        
        private int lvField;
        
        public MonsterDropConfigCommonDrop() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DropList")]
        public MonsterDropConfigCommonDropDropList[] DropList {
            get {
                return this.dropListField;
            }
            set {
                this.dropListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MonsterDropConfigCommonDropDropList {
        
        private int idField;
        
        private int probabilityField;
        
        public MonsterDropConfigCommonDropDropList() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Probability {
            get {
                return this.probabilityField;
            }
            set {
                this.probabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class NpcConfig {
        
        private NpcConfigNpc[] npcField;
        
        public NpcConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Npc")]
        public NpcConfigNpc[] Npc {
            get {
                return this.npcField;
            }
            set {
                this.npcField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class NpcConfigNpc {
        
        private NpcConfigNpcFunction[] functionField;
        
        private int idField;
        
        private string nameField;
        
        private int modelField;
        
        private string talkField;
        
        public NpcConfigNpc() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Function")]
        public NpcConfigNpcFunction[] Function {
            get {
                return this.functionField;
            }
            set {
                this.functionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Talk {
            get {
                return this.talkField;
            }
            set {
                this.talkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class NpcConfigNpcFunction {
        
        private string buttonNameField;
        
        private int parametersField;
        
        public NpcConfigNpcFunction() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ButtonName {
            get {
                return this.buttonNameField;
            }
            set {
                this.buttonNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class OperateConfig {
        
        private OperateConfigStatus[] statusField;
        
        public OperateConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Status")]
        public OperateConfigStatus[] Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OperateConfigStatus {
        
        private OperateConfigStatusRocker[] rockerField;
        
        private OperateConfigStatusKey[] keyField;
        
        private string statusNameField;
        
        public OperateConfigStatus() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Rocker")]
        public OperateConfigStatusRocker[] Rocker {
            get {
                return this.rockerField;
            }
            set {
                this.rockerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Key")]
        public OperateConfigStatusKey[] Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StatusName {
            get {
                return this.statusNameField;
            }
            set {
                this.statusNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OperateConfigStatusRocker {
        
        private string rocker_XField;
        
        private string rocker_YField;
        
        private string rockerStatusField;
        
        private string triggerField;
        
        private int delayField;
        
        public OperateConfigStatusRocker() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Rocker_X {
            get {
                return this.rocker_XField;
            }
            set {
                this.rocker_XField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Rocker_Y {
            get {
                return this.rocker_YField;
            }
            set {
                this.rocker_YField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RockerStatus {
            get {
                return this.rockerStatusField;
            }
            set {
                this.rockerStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trigger {
            get {
                return this.triggerField;
            }
            set {
                this.triggerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Delay {
            get {
                return this.delayField;
            }
            set {
                this.delayField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OperateConfigStatusKey {
        
        private string keyField;
        
        private string keyStatusField;
        
        private string paramField;
        
        private string triggerField;
        
        private int delayField;
        
        private bool delayFieldSpecified;
        
        private string rocker_XField;
        
        private string rocker_YField;
        
        public OperateConfigStatusKey() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KeyStatus {
            get {
                return this.keyStatusField;
            }
            set {
                this.keyStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Param {
            get {
                return this.paramField;
            }
            set {
                this.paramField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trigger {
            get {
                return this.triggerField;
            }
            set {
                this.triggerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Delay {
            get {
                return this.delayField;
            }
            set {
                this.delayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DelaySpecified {
            get {
                return this.delayFieldSpecified;
            }
            set {
                this.delayFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Rocker_X {
            get {
                return this.rocker_XField;
            }
            set {
                this.rocker_XField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Rocker_Y {
            get {
                return this.rocker_YField;
            }
            set {
                this.rocker_YField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PackageCenterConfig {
        
        private PackageCenterConfigPackage[] packageField;
        
        public PackageCenterConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Package")]
        public PackageCenterConfigPackage[] Package {
            get {
                return this.packageField;
            }
            set {
                this.packageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PackageCenterConfigPackage {
        
        private PackageCenterConfigPackageContent[] contentField;
        
        private int typeField;
        
        public PackageCenterConfigPackage() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public PackageCenterConfigPackageContent[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PackageCenterConfigPackageContent {
        
        private PackageCenterConfigPackageContentGoods[] goodsField;
        
        public PackageCenterConfigPackageContent() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public PackageCenterConfigPackageContentGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PackageCenterConfigPackageContentGoods {
        
        private int goodsIdField;
        
        private int stackField;
        
        public PackageCenterConfigPackageContentGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoodsId {
            get {
                return this.goodsIdField;
            }
            set {
                this.goodsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Stack {
            get {
                return this.stackField;
            }
            set {
                this.stackField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PackageConfig {
        
        private PackageConfigPackage[] packageField;
        
        public PackageConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Package")]
        public PackageConfigPackage[] Package {
            get {
                return this.packageField;
            }
            set {
                this.packageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PackageConfigPackage {
        
        private PackageConfigPackageContent[] contentField;
        
        private int idField;
        
        public PackageConfigPackage() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public PackageConfigPackageContent[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class PackageConfigPackageContent {
        
        private int idField;
        
        private int stackField;
        
        public PackageConfigPackageContent() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Stack {
            get {
                return this.stackField;
            }
            set {
                this.stackField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ParamConfig {
        
        private ParamConfigParams[] paramsField;
        
        public ParamConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Params")]
        public ParamConfigParams[] Params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ParamConfigParams {
        
        private string idField;
        
        private float valueField;
        
        public ParamConfigParams() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ResourceDependencies {
        
        private ResourceDependenciesEntry[] entryField;
        
        public ResourceDependencies() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Entry")]
        public ResourceDependenciesEntry[] Entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ResourceDependenciesEntry {
        
        private string urlField;
        
        private string requireField;
        
        public ResourceDependenciesEntry() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string require {
            get {
                return this.requireField;
            }
            set {
                this.requireField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SceneChangeConfig {
        
        private SceneChangeConfigArea[] areaField;
        
        public SceneChangeConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Area")]
        public SceneChangeConfigArea[] Area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SceneChangeConfigArea {
        
        private SceneChangeConfigAreaScene[] sceneField;
        
        private int idField;
        
        private string nameField;
        
        public SceneChangeConfigArea() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Scene")]
        public SceneChangeConfigAreaScene[] Scene {
            get {
                return this.sceneField;
            }
            set {
                this.sceneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SceneChangeConfigAreaScene {
        
        private SceneChangeConfigAreaSceneChange[] changeField;
        
        private int idField;
        
        private string nameField;
        
        private int sceneIdField;
        
        private int sceneTypeField;
        
        private bool sceneTypeFieldSpecified;
        
        private int lvField;
        
        public SceneChangeConfigAreaScene() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Change")]
        public SceneChangeConfigAreaSceneChange[] Change {
            get {
                return this.changeField;
            }
            set {
                this.changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SceneId {
            get {
                return this.sceneIdField;
            }
            set {
                this.sceneIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SceneType {
            get {
                return this.sceneTypeField;
            }
            set {
                this.sceneTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SceneTypeSpecified {
            get {
                return this.sceneTypeFieldSpecified;
            }
            set {
                this.sceneTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LV {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SceneChangeConfigAreaSceneChange {
        
        private int idField;
        
        private float xField;
        
        private float yField;
        
        private int typeField;
        
        private int goToAreaField;
        
        private int goToSceneField;
        
        private int goToChangeField;
        
        public SceneChangeConfigAreaSceneChange() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoToArea {
            get {
                return this.goToAreaField;
            }
            set {
                this.goToAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoToScene {
            get {
                return this.goToSceneField;
            }
            set {
                this.goToSceneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoToChange {
            get {
                return this.goToChangeField;
            }
            set {
                this.goToChangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SceneConfig {
        
        private SceneConfigScenes[] scenesField;
        
        public SceneConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Scenes")]
        public SceneConfigScenes[] Scenes {
            get {
                return this.scenesField;
            }
            set {
                this.scenesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SceneConfigScenes {
        
        private SceneConfigScenesMonsterGroup[] monsterGroupField;
        
        private SceneConfigScenesNpc[] npcField;
        
        private int idField;
        
        private string resIdField;
        
        private float widthField;
        
        private float heightField;
        
        private int npcProbabilityField;
        
        public SceneConfigScenes() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MonsterGroup")]
        public SceneConfigScenesMonsterGroup[] MonsterGroup {
            get {
                return this.monsterGroupField;
            }
            set {
                this.monsterGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Npc")]
        public SceneConfigScenesNpc[] Npc {
            get {
                return this.npcField;
            }
            set {
                this.npcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResId {
            get {
                return this.resIdField;
            }
            set {
                this.resIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NpcProbability {
            get {
                return this.npcProbabilityField;
            }
            set {
                this.npcProbabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SceneConfigScenesMonsterGroup {
        
        private int monsterGroupIdField;
        
        private int probabilityField;
        
        public SceneConfigScenesMonsterGroup() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MonsterGroupId {
            get {
                return this.monsterGroupIdField;
            }
            set {
                this.monsterGroupIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Probability {
            get {
                return this.probabilityField;
            }
            set {
                this.probabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SceneConfigScenesNpc {
        
        private int idField;
        
        private float xField;
        
        private bool xFieldSpecified;
        
        private float yField;
        
        public SceneConfigScenesNpc() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSpecified {
            get {
                return this.xFieldSpecified;
            }
            set {
                this.xFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ShopConfig {
        
        private ShopConfigShop[] shopField;
        
        public ShopConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Shop")]
        public ShopConfigShop[] Shop {
            get {
                return this.shopField;
            }
            set {
                this.shopField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ShopConfigShop {
        
        private ShopConfigShopContent[] contentField;
        
        public ShopConfigShop() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public ShopConfigShopContent[] Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ShopConfigShopContent {
        
        private int idField;
        
        private int goodsIdField;
        
        private string nameField;
        
        private string explainField;
        
        private int stackField;
        
        private int lvField;
        
        private bool lvFieldSpecified;
        
        private int priceRmbField;
        
        private bool priceRmbFieldSpecified;
        
        private int rmbField;
        
        private bool rmbFieldSpecified;
        
        private int purchaseTimesField;
        
        private bool purchaseTimesFieldSpecified;
        
        public ShopConfigShopContent() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int GoodsId {
            get {
                return this.goodsIdField;
            }
            set {
                this.goodsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Explain {
            get {
                return this.explainField;
            }
            set {
                this.explainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Stack {
            get {
                return this.stackField;
            }
            set {
                this.stackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LvSpecified {
            get {
                return this.lvFieldSpecified;
            }
            set {
                this.lvFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PriceRmb {
            get {
                return this.priceRmbField;
            }
            set {
                this.priceRmbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PriceRmbSpecified {
            get {
                return this.priceRmbFieldSpecified;
            }
            set {
                this.priceRmbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rmb {
            get {
                return this.rmbField;
            }
            set {
                this.rmbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RmbSpecified {
            get {
                return this.rmbFieldSpecified;
            }
            set {
                this.rmbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PurchaseTimes {
            get {
                return this.purchaseTimesField;
            }
            set {
                this.purchaseTimesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PurchaseTimesSpecified {
            get {
                return this.purchaseTimesFieldSpecified;
            }
            set {
                this.purchaseTimesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SkillConfig {
        
        private SkillConfigSkills[] skillsField;
        
        public SkillConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Skills")]
        public SkillConfigSkills[] Skills {
            get {
                return this.skillsField;
            }
            set {
                this.skillsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkills {
        
        private SkillConfigSkillsSkillGroup skillGroupField;
        
        private int idField;
        
        private string originField;
        
        private string rangeField;
        
        private string xField;
        
        private string yField;
        
        public SkillConfigSkills() {
        }
        
        public SkillConfigSkillsSkillGroup SkillGroup {
            get {
                return this.skillGroupField;
            }
            set {
                this.skillGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroup {
        
        private SkillConfigSkillsSkillGroupSkillLv[] skillLvField;
        
        private SkillConfigSkillsSkillGroupQuality[] qualityField;
        
        public SkillConfigSkillsSkillGroup() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SkillLv")]
        public SkillConfigSkillsSkillGroupSkillLv[] SkillLv {
            get {
                return this.skillLvField;
            }
            set {
                this.skillLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Quality")]
        public SkillConfigSkillsSkillGroupQuality[] Quality {
            get {
                return this.qualityField;
            }
            set {
                this.qualityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupSkillLv {
        
        private SkillConfigSkillsSkillGroupSkillLvConsume[] consumeField;
        
        private SkillConfigSkillsSkillGroupSkillLvAttribute[] attributeField;
        
        private int lvField;
        
        public SkillConfigSkillsSkillGroupSkillLv() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Consume")]
        public SkillConfigSkillsSkillGroupSkillLvConsume[] Consume {
            get {
                return this.consumeField;
            }
            set {
                this.consumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public SkillConfigSkillsSkillGroupSkillLvAttribute[] Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupSkillLvConsume {
        
        private int mpField;
        
        private bool mpFieldSpecified;
        
        public SkillConfigSkillsSkillGroupSkillLvConsume() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Mp {
            get {
                return this.mpField;
            }
            set {
                this.mpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MpSpecified {
            get {
                return this.mpFieldSpecified;
            }
            set {
                this.mpFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupSkillLvAttribute {
        
        private SkillConfigSkillsSkillGroupSkillLvAttributeCountType countTypeField;
        
        private SkillConfigSkillsSkillGroupSkillLvAttributeValue[] valueField;
        
        public SkillConfigSkillsSkillGroupSkillLvAttribute() {
        }
        
        public SkillConfigSkillsSkillGroupSkillLvAttributeCountType CountType {
            get {
                return this.countTypeField;
            }
            set {
                this.countTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public SkillConfigSkillsSkillGroupSkillLvAttributeValue[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupSkillLvAttributeCountType {
        
        private string changeAttrField;
        
        private int changeTypeField;
        
        private string damageTypeField;
        
        private int perSecondField;
        
        private bool perSecondFieldSpecified;
        
        private int timeField;
        
        public SkillConfigSkillsSkillGroupSkillLvAttributeCountType() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChangeAttr {
            get {
                return this.changeAttrField;
            }
            set {
                this.changeAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ChangeType {
            get {
                return this.changeTypeField;
            }
            set {
                this.changeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DamageType {
            get {
                return this.damageTypeField;
            }
            set {
                this.damageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PerSecond {
            get {
                return this.perSecondField;
            }
            set {
                this.perSecondField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PerSecondSpecified {
            get {
                return this.perSecondFieldSpecified;
            }
            set {
                this.perSecondFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupSkillLvAttributeValue {
        
        private string attrAddTypeField;
        
        private int attrAddPercentField;
        
        private bool attrAddPercentFieldSpecified;
        
        private int baseValueField;
        
        private bool baseValueFieldSpecified;
        
        public SkillConfigSkillsSkillGroupSkillLvAttributeValue() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AttrAddType {
            get {
                return this.attrAddTypeField;
            }
            set {
                this.attrAddTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AttrAddPercent {
            get {
                return this.attrAddPercentField;
            }
            set {
                this.attrAddPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AttrAddPercentSpecified {
            get {
                return this.attrAddPercentFieldSpecified;
            }
            set {
                this.attrAddPercentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BaseValue {
            get {
                return this.baseValueField;
            }
            set {
                this.baseValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaseValueSpecified {
            get {
                return this.baseValueFieldSpecified;
            }
            set {
                this.baseValueFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupQuality {
        
        private SkillConfigSkillsSkillGroupQualityKidSkill[] kidSkillField;
        
        private int qualityField;
        
        public SkillConfigSkillsSkillGroupQuality() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("KidSkill")]
        public SkillConfigSkillsSkillGroupQualityKidSkill[] KidSkill {
            get {
                return this.kidSkillField;
            }
            set {
                this.kidSkillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Quality {
            get {
                return this.qualityField;
            }
            set {
                this.qualityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SkillConfigSkillsSkillGroupQualityKidSkill {
        
        private int spiritField;
        
        private bool steelBodyField;
        
        private bool steelBodyFieldSpecified;
        
        private int consumeAddField;
        
        private int attributeAddField;
        
        public SkillConfigSkillsSkillGroupQualityKidSkill() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Spirit {
            get {
                return this.spiritField;
            }
            set {
                this.spiritField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SteelBody {
            get {
                return this.steelBodyField;
            }
            set {
                this.steelBodyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SteelBodySpecified {
            get {
                return this.steelBodyFieldSpecified;
            }
            set {
                this.steelBodyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConsumeAdd {
            get {
                return this.consumeAddField;
            }
            set {
                this.consumeAddField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AttributeAdd {
            get {
                return this.attributeAddField;
            }
            set {
                this.attributeAddField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class TaskConfig {
        
        private TaskConfigStory[] storyField;
        
        private TaskConfigGrowUp[] growUpField;
        
        private TaskConfigDaily[] dailyField;
        
        public TaskConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Story")]
        public TaskConfigStory[] Story {
            get {
                return this.storyField;
            }
            set {
                this.storyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GrowUp")]
        public TaskConfigGrowUp[] GrowUp {
            get {
                return this.growUpField;
            }
            set {
                this.growUpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Daily")]
        public TaskConfigDaily[] Daily {
            get {
                return this.dailyField;
            }
            set {
                this.dailyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStory {
        
        private TaskConfigStoryFinish finishField;
        
        private TaskConfigStoryRewards rewardsField;
        
        private TaskConfigStoryTalks[] talksField;
        
        private int idField;
        
        private string nameField;
        
        private string introductionField;
        
        private int conditionLvField;
        
        private int conditionTaskField;
        
        private int npcGetTaskField;
        
        private int npcSubmitTaskField;
        
        public TaskConfigStory() {
        }
        
        public TaskConfigStoryFinish Finish {
            get {
                return this.finishField;
            }
            set {
                this.finishField = value;
            }
        }
        
        public TaskConfigStoryRewards Rewards {
            get {
                return this.rewardsField;
            }
            set {
                this.rewardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Talks")]
        public TaskConfigStoryTalks[] Talks {
            get {
                return this.talksField;
            }
            set {
                this.talksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Introduction {
            get {
                return this.introductionField;
            }
            set {
                this.introductionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConditionLv {
            get {
                return this.conditionLvField;
            }
            set {
                this.conditionLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConditionTask {
            get {
                return this.conditionTaskField;
            }
            set {
                this.conditionTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NpcGetTask {
            get {
                return this.npcGetTaskField;
            }
            set {
                this.npcGetTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NpcSubmitTask {
            get {
                return this.npcSubmitTaskField;
            }
            set {
                this.npcSubmitTaskField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryFinish {
        
        private object[] itemsField;
        
        public TaskConfigStoryFinish() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetGoods", typeof(TaskConfigStoryFinishGetGoods))]
        [System.Xml.Serialization.XmlElementAttribute("Kill", typeof(TaskConfigStoryFinishKill))]
        [System.Xml.Serialization.XmlElementAttribute("Talk", typeof(TaskConfigStoryFinishTalk))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryFinishGetGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigStoryFinishGetGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryFinishKill {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigStoryFinishKill() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryFinishTalk {
        
        private int idField;
        
        public TaskConfigStoryFinishTalk() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryRewards {
        
        private TaskConfigStoryRewardsGoods[] goodsField;
        
        private int goldField;
        
        private int rmbField;
        
        private int expField;
        
        public TaskConfigStoryRewards() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public TaskConfigStoryRewardsGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Gold {
            get {
                return this.goldField;
            }
            set {
                this.goldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rmb {
            get {
                return this.rmbField;
            }
            set {
                this.rmbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Exp {
            get {
                return this.expField;
            }
            set {
                this.expField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryRewardsGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigStoryRewardsGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigStoryTalks {
        
        private string nameField;
        
        private string contentField;
        
        public TaskConfigStoryTalks() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUp {
        
        private TaskConfigGrowUpFinish finishField;
        
        private TaskConfigGrowUpRewards rewardsField;
        
        private int idField;
        
        private string nameField;
        
        private string introductionField;
        
        private int conditionLvField;
        
        private int conditionTaskField;
        
        public TaskConfigGrowUp() {
        }
        
        public TaskConfigGrowUpFinish Finish {
            get {
                return this.finishField;
            }
            set {
                this.finishField = value;
            }
        }
        
        public TaskConfigGrowUpRewards Rewards {
            get {
                return this.rewardsField;
            }
            set {
                this.rewardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Introduction {
            get {
                return this.introductionField;
            }
            set {
                this.introductionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConditionLv {
            get {
                return this.conditionLvField;
            }
            set {
                this.conditionLvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConditionTask {
            get {
                return this.conditionTaskField;
            }
            set {
                this.conditionTaskField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpFinish {
        
        private object[] itemsField;
        
        public TaskConfigGrowUpFinish() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetGoods", typeof(TaskConfigGrowUpFinishGetGoods))]
        [System.Xml.Serialization.XmlElementAttribute("Kill", typeof(TaskConfigGrowUpFinishKill))]
        [System.Xml.Serialization.XmlElementAttribute("LevelUp", typeof(TaskConfigGrowUpFinishLevelUp))]
        [System.Xml.Serialization.XmlElementAttribute("UseFunction", typeof(TaskConfigGrowUpFinishUseFunction))]
        [System.Xml.Serialization.XmlElementAttribute("UseGoods", typeof(TaskConfigGrowUpFinishUseGoods))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpFinishGetGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigGrowUpFinishGetGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpFinishKill {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigGrowUpFinishKill() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpFinishLevelUp {
        
        private int lvField;
        
        public TaskConfigGrowUpFinishLevelUp() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Lv {
            get {
                return this.lvField;
            }
            set {
                this.lvField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpFinishUseFunction {
        
        private string idField;
        
        private int numField;
        
        public TaskConfigGrowUpFinishUseFunction() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpFinishUseGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigGrowUpFinishUseGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpRewards {
        
        private TaskConfigGrowUpRewardsGoods[] goodsField;
        
        private int goldField;
        
        private int rmbField;
        
        private int expField;
        
        public TaskConfigGrowUpRewards() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public TaskConfigGrowUpRewardsGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Gold {
            get {
                return this.goldField;
            }
            set {
                this.goldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rmb {
            get {
                return this.rmbField;
            }
            set {
                this.rmbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Exp {
            get {
                return this.expField;
            }
            set {
                this.expField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigGrowUpRewardsGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigGrowUpRewardsGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDaily {
        
        private TaskConfigDailyFinish finishField;
        
        private TaskConfigDailyRewards rewardsField;
        
        private int idField;
        
        private string nameField;
        
        private string introductionField;
        
        private int conditionLvMinField;
        
        public TaskConfigDaily() {
        }
        
        public TaskConfigDailyFinish Finish {
            get {
                return this.finishField;
            }
            set {
                this.finishField = value;
            }
        }
        
        public TaskConfigDailyRewards Rewards {
            get {
                return this.rewardsField;
            }
            set {
                this.rewardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Introduction {
            get {
                return this.introductionField;
            }
            set {
                this.introductionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ConditionLvMin {
            get {
                return this.conditionLvMinField;
            }
            set {
                this.conditionLvMinField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyFinish {
        
        private object[] itemsField;
        
        public TaskConfigDailyFinish() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GetGoods", typeof(TaskConfigDailyFinishGetGoods))]
        [System.Xml.Serialization.XmlElementAttribute("Kill", typeof(TaskConfigDailyFinishKill))]
        [System.Xml.Serialization.XmlElementAttribute("UseFunction", typeof(TaskConfigDailyFinishUseFunction))]
        [System.Xml.Serialization.XmlElementAttribute("UseGoods", typeof(TaskConfigDailyFinishUseGoods))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyFinishGetGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigDailyFinishGetGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyFinishKill {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigDailyFinishKill() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyFinishUseFunction {
        
        private string idField;
        
        private int numField;
        
        public TaskConfigDailyFinishUseFunction() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyFinishUseGoods {
        
        private int idField;
        
        private int numField;
        
        public TaskConfigDailyFinishUseGoods() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TaskConfigDailyRewards {
        
        private TaskConfigDailyRewardsGoods[] goodsField;
        
        private int goldField;
        
        private int rmbField;
        
        private int expField;
        
        public TaskConfigDailyRewards() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Goods")]
        public TaskConfigDailyRewardsGoods[] Goods {
            get {
                return this.goodsField;
            }
            set {
                this.goodsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Gold {
            get {
                return this.goldField;
            }
            set {
                this.goldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Rmb {
            get {
                return this.rmbField;
            }
            set {
                this.rmbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Exp {
            get {
                return this.expField;
            }
            set {
                this.expField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class TutorialConfig {
        
        private TutorialConfigTalkFrame[] talkFrameField;
        
        public TutorialConfig() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TalkFrame")]
        public TutorialConfigTalkFrame[] TalkFrame {
            get {
                return this.talkFrameField;
            }
            set {
                this.talkFrameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class resourceVersion {
        
        private resourceVersionFilter[] filterField;
        
        public resourceVersion() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filter")]
        public resourceVersionFilter[] filter {
            get {
                return this.filterField;
            }
            set {
                this.filterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class resourceVersionFilter {
        
        private string urlField;
        
        public resourceVersionFilter() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
}
