namespace TelviVel.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelviVel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BOOLSTRING_FALSE {
            get {
                return ResourceManager.GetString("BOOLSTRING_FALSE", resourceCulture);
            }
        }
        
        internal static string BOOLSTRING_TRUE {
            get {
                return ResourceManager.GetString("BOOLSTRING_TRUE", resourceCulture);
            }
        }
        
        internal static string EXPERIMENT_OPERATION_SETRETENTIONPERIOD {
            get {
                return ResourceManager.GetString("EXPERIMENT_OPERATION_SETRETENTIONPERIOD", resourceCulture);
            }
        }
        
        internal static string EXPERIMENT_RECORD_SETRETENTIONPERIOD {
            get {
                return ResourceManager.GetString("EXPERIMENT_RECORD_SETRETENTIONPERIOD", resourceCulture);
            }
        }
        
        internal static string STRING_ACINFO_TEXT {
            get {
                return ResourceManager.GetString("STRING_ACINFO_TEXT", resourceCulture);
            }
        }
        
        internal static string STRING_ALLEVENTSGATE {
            get {
                return ResourceManager.GetString("STRING_ALLEVENTSGATE", resourceCulture);
            }
        }
        
        internal static string STRING_AREA {
            get {
                return ResourceManager.GetString("STRING_AREA", resourceCulture);
            }
        }
        
        internal static string STRING_AXISALPHA_AUTO {
            get {
                return ResourceManager.GetString("STRING_AXISALPHA_AUTO", resourceCulture);
            }
        }
        
        internal static string STRING_AXISALPHA_CUSTOM {
            get {
                return ResourceManager.GetString("STRING_AXISALPHA_CUSTOM", resourceCulture);
            }
        }
        
        internal static string STRING_AXISRANGE {
            get {
                return ResourceManager.GetString("STRING_AXISRANGE", resourceCulture);
            }
        }
        
        internal static string STRING_AXISTYPE_LINEAR {
            get {
                return ResourceManager.GetString("STRING_AXISTYPE_LINEAR", resourceCulture);
            }
        }
        
        internal static string STRING_AXISTYPE_LOG {
            get {
                return ResourceManager.GetString("STRING_AXISTYPE_LOG", resourceCulture);
            }
        }
        
        internal static string STRING_COMPENSATIONCHANNEL {
            get {
                return ResourceManager.GetString("STRING_COMPENSATIONCHANNEL", resourceCulture);
            }
        }
        
        internal static string STRING_EMPTY {
            get {
                return ResourceManager.GetString("STRING_EMPTY", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_AUTOLINESEGMENT {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_AUTOLINESEGMENT", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_AUTOPOLYGON {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_AUTOPOLYGON", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_COMPOSEGATE {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_COMPOSEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_HINGED {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_HINGED", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_LASSOTOOL {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_LASSOTOOL", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_LINESEGMENT {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_LINESEGMENT", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_POLYGON {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_POLYGON", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_QUADRANT {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_QUADRANT", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_RECTANGLE {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_RECTANGLE", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string STRING_GATETYPE_VERTICAL {
            get {
                return ResourceManager.GetString("STRING_GATETYPE_VERTICAL", resourceCulture);
            }
        }
        
        internal static string STRING_HEATMAP_ALLPARAMETERS {
            get {
                return ResourceManager.GetString("STRING_HEATMAP_ALLPARAMETERS", resourceCulture);
            }
        }
        
        internal static string STRING_HEATMAP_PARAMETER {
            get {
                return ResourceManager.GetString("STRING_HEATMAP_PARAMETER", resourceCulture);
            }
        }
        
        internal static string STRING_HEATMAPUNITTYPE_EMPTY {
            get {
                return ResourceManager.GetString("STRING_HEATMAPUNITTYPE_EMPTY", resourceCulture);
            }
        }
        
        internal static string STRING_HEATMAPUNITTYPE_EXCLUDED {
            get {
                return ResourceManager.GetString("STRING_HEATMAPUNITTYPE_EXCLUDED", resourceCulture);
            }
        }
        
        internal static string STRING_HEATMAPUNITTYPE_INCLUDED {
            get {
                return ResourceManager.GetString("STRING_HEATMAPUNITTYPE_INCLUDED", resourceCulture);
            }
        }
        
        internal static string STRING_HEIGHT {
            get {
                return ResourceManager.GetString("STRING_HEIGHT", resourceCulture);
            }
        }
        
        internal static string STRING_LABEL_COMMENT {
            get {
                return ResourceManager.GetString("STRING_LABEL_COMMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADD_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADD_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDCUSTOMSIGNAL {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDCUSTOMSIGNAL", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDDETECTOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDFILTER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDFILTER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDFLUORESCER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDFLUORESCER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDHEATMAP {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDHEATMAP", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDNEGATIVEGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDNEGATIVEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDPLOT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDPLOT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDPOPULATIONHIERARCHY {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDPOPULATIONHIERARCHY", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDSTATISTICS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDSTATISTICS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_ADDTUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_ADDTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_APPENDTUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_APPENDTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_BRINGTOFRONT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_BRINGTOFRONT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CALIBRATEPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CALIBRATEPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CANCELFIXXAXISWITHSAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CANCELFIXXAXISWITHSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CANCELFIXYAXISWITHSAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CANCELFIXYAXISWITHSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEBASICINFO {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEBASICINFO", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEITEMBOUNDS_PLOT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEITEMBOUNDS_PLOT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEITEMBOUNDS_POPULATIONHIERARCHY {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEITEMBOUNDS_POPULATIONHIERARCHY", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEITEMBOUNDS_STATISTICSVIEW {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEITEMBOUNDS_STATISTICSVIEW", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEOPAGESETUP {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEOPAGESETUP", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEPLOTSAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEPLOTSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEPLOTTYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEPLOTTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGESAMPLEINJECTIONMODE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGESAMPLEINJECTIONMODE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEXAXISALPHA {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEXAXISALPHA", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEXAXISPARAMETER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEXAXISPARAMETER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEXAXISRANGE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEXAXISRANGE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEXAXISTYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEXAXISTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEYAXISALPHA {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEYAXISALPHA", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEYAXISPARAMETER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEYAXISPARAMETER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEYAXISRANGE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEYAXISRANGE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGEYAXISTYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGEYAXISTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGPOPULATIONHIERARCHYESAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGPOPULATIONHIERARCHYESAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CHANGSTATISTICSESAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CHANGSTATISTICSESAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CLOSECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CLOSECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CLOSEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CLOSEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_COLLECTTUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_COLLECTTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_COMPENSTAIONSETUP {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_COMPENSTAIONSETUP", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_COPYSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_COPYSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_CREATESIGNATURELEVEL {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_CREATESIGNATURELEVEL", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DAILYCLEAN {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DAILYCLEAN", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DECLINE_DAILYCLEAN_REMINDER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DECLINE_DAILYCLEAN_REMINDER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DEEPCLEAN {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DEEPCLEAN", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETE_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETE_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEACQSETTINGFROMCATALOG {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEACQSETTINGFROMCATALOG", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETECOMPENSTAIONFROMLIBRARY {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETECOMPENSTAIONFROMLIBRARY", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETECUSTOMSIGNAL {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETECUSTOMSIGNAL", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEDETECTOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEFILTER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEFILTER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEFLUORESCER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEFLUORESCER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEHEATMAP {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEHEATMAP", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETENEGATIVEGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETENEGATIVEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEPLOT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEPLOT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEPOPULATIONHIERARCHY {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEPOPULATIONHIERARCHY", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEQCRESULT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEQCRESULT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETEQCTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETEQCTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETESIGNATURELEVEL {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETESIGNATURELEVEL", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETESTANDARDRESULT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETESTANDARDRESULT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETESTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETESTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETESTATISTICS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETESTATISTICS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DELETETUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DELETETUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DETECTOSETASCURRENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DETECTOSETASCURRENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DUPLICATE_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DUPLICATE_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_DUPLICATETUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_DUPLICATETUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EDITALLEVENTSCOLOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EDITALLEVENTSCOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EDITDETECTOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EDITDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EDITGATECOLOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EDITGATECOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EDITGATENAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EDITGATENAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EDITSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EDITSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EVENTRATESETTING {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EVENTRATESETTING", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTCOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTCOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTFCS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTFCS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTFCSDATA {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTFCSDATA", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTFCSMULTIPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTFCSMULTIPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTHEATMAPTOCLIPBOARD {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTHEATMAPTOCLIPBOARD", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTHEATMAPTOFILE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTHEATMAPTOFILE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTTEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTTEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTWORKSHEET_HASTUBES {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTWORKSHEET_HASTUBES", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTWORKSHEET_MERGED {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTWORKSHEET_MERGED", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_EXPORTWORKSHEET_NOTUBES {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_EXPORTWORKSHEET_NOTUBES", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_FIXXAXISWITHSAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_FIXXAXISWITHSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_FIXYAXISWITHSAMPLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_FIXYAXISWITHSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_FLOWSPEEDCHECK {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_FLOWSPEEDCHECK", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_IMPORTCOMPENSTAIONTOLIBRARY {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_IMPORTCOMPENSTAIONTOLIBRARY", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_IMPORTFCSFILE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_IMPORTFCSFILE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_IMPORTFCSFILETOTUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_IMPORTFCSFILETOTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_IMPORTFILE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_IMPORTFILE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_IMPORTQCTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_IMPORTQCTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_IMPORTSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_IMPORTSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFY_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFY_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYCUSTOMSAMPLEID {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYCUSTOMSAMPLEID", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYCUSTOMSIGNALFORMULA {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYCUSTOMSIGNALFORMULA", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYCUSTOMSIGNALNAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYCUSTOMSIGNALNAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYCYTOMETERCONFIG {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYCYTOMETERCONFIG", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYDELAYSETTING {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYDELAYSETTING", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYFLOWRATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYFLOWRATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYFLUORESCER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYFLUORESCER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYGATEGRAPH {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYGATEGRAPH", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPBASECOLOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPBASECOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPCELLTYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPCELLTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPCOLORBANDS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPCOLORBANDS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPCOLORMODE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPCOLORMODE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPDATASOURCE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPDATASOURCE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPNAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPNAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPPARAMETERCOUNT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPPARAMETERCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPPARAMETERSETTINGS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPPARAMETERSETTINGS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPSCALEVALUES {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPSCALEVALUES", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPSHOWNAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPSHOWNAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYHEATMAPVALUEMODE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYHEATMAPVALUEMODE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYLASERSETTING {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYLASERSETTING", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYOPTION {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYOPTION", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYPLATESAMPLINGSEQUENCE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYPLATESAMPLINGSEQUENCE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYPLATETYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYPLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYQCSETTING {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYQCSETTING", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSIGNATURELEVELMAXCOUNT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSIGNATURELEVELMAXCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSIGNATURELEVELNAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSIGNATURELEVELNAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSIGNATURELEVELORDER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSIGNATURELEVELORDER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSIGNATURELEVELROLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSIGNATURELEVELROLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSTATISTICSACINFO {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSTATISTICSACINFO", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSTATISTICSCOLUMNS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSTATISTICSCOLUMNS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSTATISTICSCOMMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSTATISTICSCOMMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSTATISTICSEXPRESSION {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSTATISTICSEXPRESSION", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSTATISTICSHEADERSETTINGS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSTATISTICSHEADERSETTINGS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYSTATISTICSPOPULATION {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYSTATISTICSPOPULATION", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYTUBECHANNELLIST {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYTUBECHANNELLIST", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYTUBENAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYTUBENAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYTUBEREMARKS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYTUBEREMARKS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYTUBESAMPLEID {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYTUBESAMPLEID", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MODIFYWELLTYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MODIFYWELLTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MOVECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MOVECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MOVEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MOVEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_MOVETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_MOVETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_NEWCOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_NEWCOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_NEWEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_NEWEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_NEWEXPERIMENTFROMTEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_NEWEXPERIMENTFROMTEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_OPENCOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_OPENCOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_OPENEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_OPENEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_PASTEGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_PASTEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_PRIME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_PRIME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_PRINTWORKSHEET_HASTUBES {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_PRINTWORKSHEET_HASTUBES", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_PRINTWORKSHEET_MERGED {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_PRINTWORKSHEET_MERGED", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_PRINTWORKSHEET_NOTUBES {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_PRINTWORKSHEET_NOTUBES", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_PUMPPIPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_PUMPPIPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RECORDTUBE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RECORDTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RECOVEREXPERIMENTLOGS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RECOVEREXPERIMENTLOGS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_REFRESHHEATMAP {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_REFRESHHEATMAP", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RENAMECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RENAMECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RENAMEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RENAMEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RENAMETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RENAMETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RUNQC {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RUNQC", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_RUNSTANDARD {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_RUNSTANDARD", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVEASCOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVEASCOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVEASEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVEASEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVEASNEWDETECTOR {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVEASNEWDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVEASTEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVEASTEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVECOMPENSTAIONTOLIBRARY {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVECOMPENSTAIONTOLIBRARY", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SAVEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SAVEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SENDTOBACK {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SENDTOBACK", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETAUTOGATEEXTENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETAUTOGATEEXTENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETAUTOGATEMOVEMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETAUTOGATEMOVEMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETCHANNELLABLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETCHANNELLABLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETCHANNELNAME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETCHANNELNAME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETCHANNELUSED {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETCHANNELUSED", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETDEFAULTRETENTIONPERIOD_OPTIONS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETDEFAULTRETENTIONPERIOD_OPTIONS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETGATEAUTORECALCULATEFLAG {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETGATEAUTORECALCULATEFLAG", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETGATEVISIBLE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETGATEVISIBLE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETPLATEWELLSMIX {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETPLATEWELLSMIX", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETPLATEWELLSNAMINGRULES {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETPLATEWELLSNAMINGRULES", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETPLOTSHOWGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETPLOTSHOWGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETSIGNALTYPE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETSIGNALTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEAHCOMPSYNC {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEAHCOMPSYNC", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEAUTOFLUORENSCENCEA {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEAUTOFLUORENSCENCEA", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEAUTOFLUORENSCENCEH {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEAUTOFLUORENSCENCEH", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBECOMPENSATIONA {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBECOMPENSATIONA", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBECOMPENSATIONH {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBECOMPENSATIONH", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBECOMPENSATIONUSED {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBECOMPENSATIONUSED", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEGAIN {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEGAIN", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBERECORDEVENTCOUNT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBERECORDEVENTCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBERECORDGATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBERECORDGATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBERECORDTIME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBERECORDTIME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBERECORDVOLUME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBERECORDVOLUME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBETHRESHOLD {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBETHRESHOLD", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBETRIGGER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBETRIGGER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEUSEDRECORDEVENTCOUNT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEUSEDRECORDEVENTCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEUSEDRECORDTIME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEUSEDRECORDTIME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEUSEDRECORDVOLUME {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEUSEDRECORDVOLUME", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETTUBEWIDTHCHANNEL {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETTUBEWIDTHCHANNEL", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETWELLSBACKFLUSH {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETWELLSBACKFLUSH", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SETWELLSGROUP {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SETWELLSGROUP", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SHEATHFILTER {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SHEATHFILTER", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SIGNSIGNATURE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SIGNSIGNATURE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_STARTUPPROGRAM {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_STARTUPPROGRAM", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SYSTEM {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SYSTEM", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SYSTEMBACKUPFAILURE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SYSTEMBACKUPFAILURE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SYSTEMBACKUPSUCCESS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SYSTEMBACKUPSUCCESS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SYSTEMRESTOREFAILURE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SYSTEMRESTOREFAILURE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_SYSTEMRESTORESUCCESS {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_SYSTEMRESTORESUCCESS", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_UNSIGNSIGNATURE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_UNSIGNSIGNATURE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_UPGRADECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_UPGRADECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_UPGRADECONFIGFILE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_UPGRADECONFIGFILE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_UPGRADEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_UPGRADEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_UPGRADESYSTEMCONFIG {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_UPGRADESYSTEMCONFIG", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_UPGRADETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_UPGRADETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_MESSAGE_WASHINGLIQUID {
            get {
                return ResourceManager.GetString("STRING_MESSAGE_WASHINGLIQUID", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATEMODE_ANALYZE {
            get {
                return ResourceManager.GetString("STRING_OPERATEMODE_ANALYZE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATEMODE_COLLECT {
            get {
                return ResourceManager.GetString("STRING_OPERATEMODE_COLLECT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATEMODE_COMPENSATION {
            get {
                return ResourceManager.GetString("STRING_OPERATEMODE_COMPENSATION", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATEMODE_LJ {
            get {
                return ResourceManager.GetString("STRING_OPERATEMODE_LJ", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATEMODE_QC {
            get {
                return ResourceManager.GetString("STRING_OPERATEMODE_QC", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADD_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADD_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDCUSTOMSIGNAL {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDCUSTOMSIGNAL", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDDETECTOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDFILTER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDFILTER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDFLUORESCER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDFLUORESCER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDHEATMAP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDHEATMAP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDNEGATIVEGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDNEGATIVEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDPLOT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDPLOT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDPOPULATIONHIERARCHY {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDPOPULATIONHIERARCHY", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDSTATISTICS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDSTATISTICS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_ADDTUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_ADDTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_APPENDTUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_APPENDTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_BRINGTOFRONT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_BRINGTOFRONT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CALIBRATEPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CALIBRATEPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEBASICINFO {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEBASICINFO", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEITEMBOUNDS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEITEMBOUNDS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEOPAGESETUP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEOPAGESETUP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEPLOTSAMPLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEPLOTSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEPLOTTYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEPLOTTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEPOPULATIONHIERARCHYSAMPLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEPOPULATIONHIERARCHYSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGESAMPLEINJECTIONMODE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGESAMPLEINJECTIONMODE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGESTATISTICSSAMPLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGESTATISTICSSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEXAXISALPHA {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEXAXISALPHA", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEXAXISPARAMETER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEXAXISPARAMETER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEXAXISRANGE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEXAXISRANGE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEXAXISTYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEXAXISTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEYAXISALPHA {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEYAXISALPHA", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEYAXISPARAMETER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEYAXISPARAMETER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEYAXISRANGE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEYAXISRANGE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CHANGEYAXISTYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CHANGEYAXISTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CLOSECOMPENSATIONEXPERIM {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CLOSECOMPENSATIONEXPERIM", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CLOSEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CLOSEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_COLLECTTUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_COLLECTTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_COMPENSTAIONSETUP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_COMPENSTAIONSETUP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_COPYSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_COPYSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_CREATESIGNATURELEVEL {
            get {
                return ResourceManager.GetString("STRING_OPERATION_CREATESIGNATURELEVEL", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DAILYCLEAN {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DAILYCLEAN", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DECLINE_DAILYCLEAN_REMINDER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DECLINE_DAILYCLEAN_REMINDER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DEEPCLEAN {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DEEPCLEAN", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETE_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETE_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEACQSETTINGFROMCATALOG {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEACQSETTINGFROMCATALOG", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETECOMPENSTAIONFROMLIBRARY {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETECOMPENSTAIONFROMLIBRARY", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETECUSTOMSIGNAL {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETECUSTOMSIGNAL", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEDETECTOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEFILTER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEFILTER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEFLUORESCER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEFLUORESCER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEHEATMAP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEHEATMAP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETENEGATIVEGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETENEGATIVEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEPLOT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEPLOT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEPOPULATIONHIERARCHY {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEPOPULATIONHIERARCHY", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEQCRESULT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEQCRESULT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETEQCTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETEQCTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETESIGNATURELEVEL {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETESIGNATURELEVEL", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETESTANDARDRESULT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETESTANDARDRESULT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETESTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETESTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETESTATISTICS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETESTATISTICS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DELETETUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DELETETUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DETECTOSETASCURRENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DETECTOSETASCURRENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DUPLICATE_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DUPLICATE_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_DUPLICATETUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_DUPLICATETUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITDETECTOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITGATECOLOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITGATECOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITGATENAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITGATENAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITTUBENAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITTUBENAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITTUBEREMARKS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITTUBEREMARKS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EDITTUBESAMPLEID {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EDITTUBESAMPLEID", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EVENTRATESETTING {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EVENTRATESETTING", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTCOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTCOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTFCS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTFCS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTHEATMAPTOCLIPBOARD {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTHEATMAPTOCLIPBOARD", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTHEATMAPTOFILE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTHEATMAPTOFILE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTTEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTTEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTWORKSHEET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTWORKSHEET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_EXPORTWORKSHEET_MERGED {
            get {
                return ResourceManager.GetString("STRING_OPERATION_EXPORTWORKSHEET_MERGED", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_FIXXAXISWITHSAMPLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_FIXXAXISWITHSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_FIXYAXISWITHSAMPLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_FIXYAXISWITHSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_FLOWSPEEDCHECK {
            get {
                return ResourceManager.GetString("STRING_OPERATION_FLOWSPEEDCHECK", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_IMPORTCOMPENSTAIONTOLIBRARY {
            get {
                return ResourceManager.GetString("STRING_OPERATION_IMPORTCOMPENSTAIONTOLIBRARY", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_IMPORTFCSFILE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_IMPORTFCSFILE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_IMPORTFCSFILETOTUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_IMPORTFCSFILETOTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_IMPORTFILE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_IMPORTFILE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_IMPORTQCTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_IMPORTQCTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_IMPORTSTANDARDTARGET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_IMPORTSTANDARDTARGET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MAINTENANCE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MAINTENANCE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFIYALLEVENTSCOLOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFIYALLEVENTSCOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFY_PLATETYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFY_PLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYCUSTOMSAMPLEID {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYCUSTOMSAMPLEID", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYCUSTOMSIGNALFORMULA {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYCUSTOMSIGNALFORMULA", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYCUSTOMSIGNALNAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYCUSTOMSIGNALNAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYCYTOMETERCONFIG {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYCYTOMETERCONFIG", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYDELAYSETTING {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYDELAYSETTING", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYFLOWRATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYFLOWRATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYFLUORESCER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYFLUORESCER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYGATEGRAPH {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYGATEGRAPH", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPBASECOLOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPBASECOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPCELLTYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPCELLTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPCOLORBANDS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPCOLORBANDS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPCOLORMODE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPCOLORMODE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPDATASOURCE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPDATASOURCE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPNAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPNAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPPARAMETERCOUNT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPPARAMETERCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPPARAMETERSETTINGS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPPARAMETERSETTINGS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPSCALEVALUES {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPSCALEVALUES", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPSHOWNAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPSHOWNAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYHEATMAPVALUEMODE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYHEATMAPVALUEMODE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYLASERSETTING {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYLASERSETTING", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYOPTION {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYOPTION", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYPLATESAMPLINGSEQUENCE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYPLATESAMPLINGSEQUENCE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYPLATETYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYPLATETYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYQCSETTING {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYQCSETTING", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSIGNATURELEVELMAXCOUNT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSIGNATURELEVELMAXCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSIGNATURELEVELNAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSIGNATURELEVELNAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSIGNATURELEVELORDER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSIGNATURELEVELORDER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSIGNATURELEVELROLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSIGNATURELEVELROLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSTATISTICSACINFO {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSTATISTICSACINFO", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSTATISTICSCOLUMNS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSTATISTICSCOLUMNS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSTATISTICSCOMMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSTATISTICSCOMMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSTATISTICSEXPRESSION {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSTATISTICSEXPRESSION", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSTATISTICSHEADER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSTATISTICSHEADER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYSTATISTICSPOPULATION {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYSTATISTICSPOPULATION", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYTUBECHANNELLIST {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYTUBECHANNELLIST", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MODIFYWELLTYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MODIFYWELLTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MOVECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MOVECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MOVEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MOVEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MOVEFOLDER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MOVEFOLDER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_MOVETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_MOVETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_NEWCOMPENSATIONEXPERIM {
            get {
                return ResourceManager.GetString("STRING_OPERATION_NEWCOMPENSATIONEXPERIM", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_NEWEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_NEWEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_NEWEXPERIMENTFROMTEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_NEWEXPERIMENTFROMTEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_OPENCOMPENSATIONEXPERIM {
            get {
                return ResourceManager.GetString("STRING_OPERATION_OPENCOMPENSATIONEXPERIM", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_OPENEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_OPENEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_PASTEGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_PASTEGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_PRIME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_PRIME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_PRINTWORKSHEET {
            get {
                return ResourceManager.GetString("STRING_OPERATION_PRINTWORKSHEET", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_PRINTWORKSHEET_MERGED {
            get {
                return ResourceManager.GetString("STRING_OPERATION_PRINTWORKSHEET_MERGED", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RECORDTUBE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RECORDTUBE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RECOVEREXPERIMENTLOGS {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RECOVEREXPERIMENTLOGS", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_REFRESHHEATMAP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_REFRESHHEATMAP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RENAMECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RENAMECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RENAMEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RENAMEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RENAMEFOLDER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RENAMEFOLDER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RENAMETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RENAMETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RUNQC {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RUNQC", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_RUNSTANDARD {
            get {
                return ResourceManager.GetString("STRING_OPERATION_RUNSTANDARD", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SAVEASCOMPENSATIONEXPERIM {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SAVEASCOMPENSATIONEXPERIM", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SAVEASEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SAVEASEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SAVEASNEWDETECTOR {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SAVEASNEWDETECTOR", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SAVECOMPENSATIONEXPERIM {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SAVECOMPENSATIONEXPERIM", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SAVEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SAVEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SAVEEXPERIMENTASTEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SAVEEXPERIMENTASTEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SENDTOBACK {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SENDTOBACK", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETAUTOGATEEXTENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETAUTOGATEEXTENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETAUTOGATEMOVEMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETAUTOGATEMOVEMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETDEFAULTRETENTIONPERIOD {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETDEFAULTRETENTIONPERIOD", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETGATEAUTORECALCULAT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETGATEAUTORECALCULAT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETGATEVISIBLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETGATEVISIBLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETPLATEWELLSMIX {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETPLATEWELLSMIX", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETPLATEWELLSNAMINGRULES {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETPLATEWELLSNAMINGRULES", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETPLOTSHOWGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETPLOTSHOWGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETSIGNALTYPE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETSIGNALTYPE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEAHCOMPSYNC {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEAHCOMPSYNC", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEAUTOFLUORENSCENCE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEAUTOFLUORENSCENCE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBECHANNELLABLE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBECHANNELLABLE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBECHANNELNAME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBECHANNELNAME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBECHANNELUSED {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBECHANNELUSED", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBECOMPENSATION {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBECOMPENSATION", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBECOMPENSATIONUSED {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBECOMPENSATIONUSED", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEGAIN {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEGAIN", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBERECORDEVENTCOUNT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBERECORDEVENTCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBERECORDGATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBERECORDGATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBERECORDTIME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBERECORDTIME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBERECORDVOLUME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBERECORDVOLUME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBETHRESHOLD {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBETHRESHOLD", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBETRIGGER {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBETRIGGER", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEUSEDRECORDEVENTCOUNT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEUSEDRECORDEVENTCOUNT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEUSEDRECORDTIME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEUSEDRECORDTIME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEUSEDRECORDVOLUME {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEUSEDRECORDVOLUME", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETTUBEWIDTHCHANNEL {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETTUBEWIDTHCHANNEL", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETWELLSBACKFLUSH {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETWELLSBACKFLUSH", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SETWELLSGROUP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SETWELLSGROUP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SIGNATURE_SIGN {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SIGNATURE_SIGN", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SIGNATURE_UNSIGN {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SIGNATURE_UNSIGN", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_STARTUPPROGRAM {
            get {
                return ResourceManager.GetString("STRING_OPERATION_STARTUPPROGRAM", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SYSTEMBACKUP {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SYSTEMBACKUP", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_SYSTEMRESTORE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_SYSTEMRESTORE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_UPGRADECOMPENSATIONEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_UPGRADECOMPENSATIONEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_UPGRADEEXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPERATION_UPGRADEEXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_UPGRADEFILE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_UPGRADEFILE", resourceCulture);
            }
        }
        
        internal static string STRING_OPERATION_UPGRADETEMPLATE {
            get {
                return ResourceManager.GetString("STRING_OPERATION_UPGRADETEMPLATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_ACQUISITION {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_ACQUISITION", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_EXPERIMENT {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_EXPERIMENT", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_FCS {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_FCS", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_GATE {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_GATE", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_PAGESETUP {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_PAGESETUP", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_PLATELOADER {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_PLATELOADER", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_PLOT {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_PLOT", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_QC {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_QC", resourceCulture);
            }
        }
        
        internal static string STRING_OPTIONTYPE_TUBE {
            get {
                return ResourceManager.GetString("STRING_OPTIONTYPE_TUBE", resourceCulture);
            }
        }
        
        internal static string STRING_PAGESETUP_ORIENTATION_LANDSCAPE {
            get {
                return ResourceManager.GetString("STRING_PAGESETUP_ORIENTATION_LANDSCAPE", resourceCulture);
            }
        }
        
        internal static string STRING_PAGESETUP_ORIENTATION_PORTRAIT {
            get {
                return ResourceManager.GetString("STRING_PAGESETUP_ORIENTATION_PORTRAIT", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_CONTOUR {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_CONTOUR", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_DENSITY {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_DENSITY", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_DOT {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_DOT", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_HISTOGRAM {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_HISTOGRAM", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_MULTISAMPLEDOT {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_MULTISAMPLEDOT", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_MULTISAMPLEHISTOGRAM {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_MULTISAMPLEHISTOGRAM", resourceCulture);
            }
        }
        
        internal static string STRING_PLOTTYPE_PSEUDOCOLOR {
            get {
                return ResourceManager.GetString("STRING_PLOTTYPE_PSEUDOCOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_RECORD_MOVEFOLDER {
            get {
                return ResourceManager.GetString("STRING_RECORD_MOVEFOLDER", resourceCulture);
            }
        }
        
        internal static string STRING_RECORD_RENAMEFOLDER {
            get {
                return ResourceManager.GetString("STRING_RECORD_RENAMEFOLDER", resourceCulture);
            }
        }
        
        internal static string STRING_SAMPLE {
            get {
                return ResourceManager.GetString("STRING_SAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_SAMPLECARRIERTYPE_PLATE {
            get {
                return ResourceManager.GetString("STRING_SAMPLECARRIERTYPE_PLATE", resourceCulture);
            }
        }
        
        internal static string STRING_SIGNALTYPE_AREA {
            get {
                return ResourceManager.GetString("STRING_SIGNALTYPE_AREA", resourceCulture);
            }
        }
        
        internal static string STRING_SIGNALTYPE_BOTH {
            get {
                return ResourceManager.GetString("STRING_SIGNALTYPE_BOTH", resourceCulture);
            }
        }
        
        internal static string STRING_SIGNALTYPE_HEIGHT {
            get {
                return ResourceManager.GetString("STRING_SIGNALTYPE_HEIGHT", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_EVENTS {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_EVENTS", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_EVENTSOFEVERYBEADS {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_EVENTSOFEVERYBEADS", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_EVENTSOFEVERYMICROLITRE {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_EVENTSOFEVERYMICROLITRE", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_PARENTPOPULATION {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_PARENTPOPULATION", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_PERCENTOFPARENT {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_PERCENTOFPARENT", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_PERCENTOFTOTAL {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_PERCENTOFTOTAL", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSCOLUMNNAME_TEXT_POPULATION {
            get {
                return ResourceManager.GetString("STRING_STATISTICSCOLUMNNAME_TEXT_POPULATION", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_ABORTRATE {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_ABORTRATE", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_ACINFO {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_ACINFO", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_COMMENT {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_COMMENT", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_EXPERIMENTNAME {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_EXPERIMENTNAME", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_EXPRESSION {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_EXPRESSION", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_OPERATOR {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_OPERATOR", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_RECORDTIME {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_RECORDTIME", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_SAMPLEID {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_SAMPLEID", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_TUBENAME {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_TUBENAME", resourceCulture);
            }
        }
        
        internal static string STRING_STATISTICSHEADER_TEXT_VOLUME {
            get {
                return ResourceManager.GetString("STRING_STATISTICSHEADER_TEXT_VOLUME", resourceCulture);
            }
        }
        
        internal static string STRING_SYNC_FALSE {
            get {
                return ResourceManager.GetString("STRING_SYNC_FALSE", resourceCulture);
            }
        }
        
        internal static string STRING_SYNC_TRUE {
            get {
                return ResourceManager.GetString("STRING_SYNC_TRUE", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_COMMASYMBOL {
            get {
                return ResourceManager.GetString("STRING_TEXT_COMMASYMBOL", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_DOTPLOTBASICINFO {
            get {
                return ResourceManager.GetString("STRING_TEXT_DOTPLOTBASICINFO", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HEATMAP_MULTICOLOR {
            get {
                return ResourceManager.GetString("STRING_TEXT_HEATMAP_MULTICOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HEATMAP_ONECOLOR {
            get {
                return ResourceManager.GetString("STRING_TEXT_HEATMAP_ONECOLOR", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HEATMAPFIXDEMODE {
            get {
                return ResourceManager.GetString("STRING_TEXT_HEATMAPFIXDEMODE", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HEATMAPPARAMETERINFO {
            get {
                return ResourceManager.GetString("STRING_TEXT_HEATMAPPARAMETERINFO", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HEATMAPPERCENTVALUEMODE {
            get {
                return ResourceManager.GetString("STRING_TEXT_HEATMAPPERCENTVALUEMODE", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HISTOGRAM_BORDER {
            get {
                return ResourceManager.GetString("STRING_TEXT_HISTOGRAM_BORDER", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HISTOGRAM_BORDERFILL {
            get {
                return ResourceManager.GetString("STRING_TEXT_HISTOGRAM_BORDERFILL", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HISTOGRAM_FILL {
            get {
                return ResourceManager.GetString("STRING_TEXT_HISTOGRAM_FILL", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_HISTOGRAMPLOTBASICINFO {
            get {
                return ResourceManager.GetString("STRING_TEXT_HISTOGRAMPLOTBASICINFO", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_INVISIBLE {
            get {
                return ResourceManager.GetString("STRING_TEXT_INVISIBLE", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_NOSAMPLE {
            get {
                return ResourceManager.GetString("STRING_TEXT_NOSAMPLE", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_SAMPLINGMODE_MANUAL {
            get {
                return ResourceManager.GetString("STRING_TEXT_SAMPLINGMODE_MANUAL", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_SAMPLINGMODE_PLATELOADER {
            get {
                return ResourceManager.GetString("STRING_TEXT_SAMPLINGMODE_PLATELOADER", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_SAMPLINGMODE_SEMIAUTO {
            get {
                return ResourceManager.GetString("STRING_TEXT_SAMPLINGMODE_SEMIAUTO", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_SAMPLINGMODE_UNKNOW {
            get {
                return ResourceManager.GetString("STRING_TEXT_SAMPLINGMODE_UNKNOW", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_VISIBLE {
            get {
                return ResourceManager.GetString("STRING_TEXT_VISIBLE", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_WELLBACKFLUSHTIME {
            get {
                return ResourceManager.GetString("STRING_TEXT_WELLBACKFLUSHTIME", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_WELLGROUPINFO {
            get {
                return ResourceManager.GetString("STRING_TEXT_WELLGROUPINFO", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_WELLMIX {
            get {
                return ResourceManager.GetString("STRING_TEXT_WELLMIX", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_WELLNOBACKFLUSHTIME {
            get {
                return ResourceManager.GetString("STRING_TEXT_WELLNOBACKFLUSHTIME", resourceCulture);
            }
        }
        
        internal static string STRING_TEXT_WELLNOMIX {
            get {
                return ResourceManager.GetString("STRING_TEXT_WELLNOMIX", resourceCulture);
            }
        }
        
        internal static string STRING_THRESHOLD_AUTO {
            get {
                return ResourceManager.GetString("STRING_THRESHOLD_AUTO", resourceCulture);
            }
        }
        
        internal static string STRING_THRESHOLD_MANUAL {
            get {
                return ResourceManager.GetString("STRING_THRESHOLD_MANUAL", resourceCulture);
            }
        }
        
        internal static string STRING_TRIGGER {
            get {
                return ResourceManager.GetString("STRING_TRIGGER", resourceCulture);
            }
        }
        
        internal static string STRING_USED_FALSE {
            get {
                return ResourceManager.GetString("STRING_USED_FALSE", resourceCulture);
            }
        }
        
        internal static string STRING_USED_TRUE {
            get {
                return ResourceManager.GetString("STRING_USED_TRUE", resourceCulture);
            }
        }
        
        internal static string STRING_WELLTYPE_CLEANINGAGENT {
            get {
                return ResourceManager.GetString("STRING_WELLTYPE_CLEANINGAGENT", resourceCulture);
            }
        }
        
        internal static string STRING_WELLTYPE_DEIONIZEDWATER {
            get {
                return ResourceManager.GetString("STRING_WELLTYPE_DEIONIZEDWATER", resourceCulture);
            }
        }
        
        internal static string STRING_WELLTYPE_EMPTY {
            get {
                return ResourceManager.GetString("STRING_WELLTYPE_EMPTY", resourceCulture);
            }
        }
        
        internal static string STRING_WELLTYPE_SAMPLE {
            get {
                return ResourceManager.GetString("STRING_WELLTYPE_SAMPLE", resourceCulture);
            }
        }
        
        internal static string SYSTEM_OPERATION_ADDFOLDER {
            get {
                return ResourceManager.GetString("SYSTEM_OPERATION_ADDFOLDER", resourceCulture);
            }
        }
        
        internal static string SYSTEM_OPERATION_ADDWORKSPACE {
            get {
                return ResourceManager.GetString("SYSTEM_OPERATION_ADDWORKSPACE", resourceCulture);
            }
        }
        
        internal static string SYSTEM_OPERATION_REMOVEFOLDER {
            get {
                return ResourceManager.GetString("SYSTEM_OPERATION_REMOVEFOLDER", resourceCulture);
            }
        }
        
        internal static string SYSTEM_OPERATION_REMOVEWORKSPACE {
            get {
                return ResourceManager.GetString("SYSTEM_OPERATION_REMOVEWORKSPACE", resourceCulture);
            }
        }
        
        internal static string SYSTEM_OPERATION_RENAMEWORKSPACE {
            get {
                return ResourceManager.GetString("SYSTEM_OPERATION_RENAMEWORKSPACE", resourceCulture);
            }
        }
        
        internal static string SYSTEM_RECORD_ADDFOLDER {
            get {
                return ResourceManager.GetString("SYSTEM_RECORD_ADDFOLDER", resourceCulture);
            }
        }
        
        internal static string SYSTEM_RECORD_ADDWORKSPACE {
            get {
                return ResourceManager.GetString("SYSTEM_RECORD_ADDWORKSPACE", resourceCulture);
            }
        }
        
        internal static string SYSTEM_RECORD_REMOVEFOLDER {
            get {
                return ResourceManager.GetString("SYSTEM_RECORD_REMOVEFOLDER", resourceCulture);
            }
        }
        
        internal static string SYSTEM_RECORD_REMOVEWORKSPACE {
            get {
                return ResourceManager.GetString("SYSTEM_RECORD_REMOVEWORKSPACE", resourceCulture);
            }
        }
        
        internal static string SYSTEM_RECORD_RENAMEWORKSPACE {
            get {
                return ResourceManager.GetString("SYSTEM_RECORD_RENAMEWORKSPACE", resourceCulture);
            }
        }
        
        internal static string USERMGT_COMMON_NO {
            get {
                return ResourceManager.GetString("USERMGT_COMMON_NO", resourceCulture);
            }
        }
        
        internal static string USERMGT_COMMON_YES {
            get {
                return ResourceManager.GetString("USERMGT_COMMON_YES", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_CHANGEPASSWORD {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_CHANGEPASSWORD", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_CREATEROLE {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_CREATEROLE", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_CREATEUSER {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_CREATEUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_DELETEROLE {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_DELETEROLE", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_DELETEUSER {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_DELETEUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_LOCKUSER {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_LOCKUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_LOGIN {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_LOGIN", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_LOGOUT {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_LOGOUT", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_MODIFYACCOUNTPOLICIES {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_MODIFYACCOUNTPOLICIES", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_MODIFYROLE {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_MODIFYROLE", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_MODIFYUSER {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_MODIFYUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_RESETPASSWORD {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_RESETPASSWORD", resourceCulture);
            }
        }
        
        internal static string USERMGT_OPERATION_UNLOCKUSER {
            get {
                return ResourceManager.GetString("USERMGT_OPERATION_UNLOCKUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_CHANGEPASSWORD {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_CHANGEPASSWORD", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_CREATEROLE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_CREATEROLE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_CREATEUSER {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_CREATEUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_DELETEROLE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_DELETEROLE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_DELETEUSER {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_DELETEUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOCKUSER {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOCKUSER", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOGINFAILED {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOGINFAILED", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOGINFAILED_APIMODE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOGINFAILED_APIMODE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOGINSUCCEEDED {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOGINSUCCEEDED", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOGINSUCCEEDED_APIMODE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOGINSUCCEEDED_APIMODE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOGOUT {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOGOUT", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_LOGOUT_APIMODE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_LOGOUT_APIMODE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ACCOUNTLOCKOUTTIME {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ACCOUNTLOCKOUTTIME", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_APPINACTIVITYTIME {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_APPINACTIVITYTIME", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEACCOUNTAUTOUNLOCK {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEACCOUNTAUTOUNLOCK", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEACCOUNTLOCKOUT {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEACCOUNTLOCKOUT", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEAPPLOCK {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEAPPLOCK", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEPWDCOMPLEXITY {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEPWDCOMPLEXITY", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEPWDEXPIRATION {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEPWDEXPIRATION", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEPWDHISTORY {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEPWDHISTORY", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEPWDLEASTLENGTH {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEPWDLEASTLENGTH", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_ENFORCEPWDMINAGE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_ENFORCEPWDMINAGE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_INVALIDLOGINATTEMPTS {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_INVALIDLOGINATTEMPTS", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_PASSWORDEXPIREDAYS {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_PASSWORDEXPIREDAYS", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_PASSWORDEXPIREREMINDERDAYS {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_PASSWORDEXPIREREMINDERDAYS", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_PWDHISTORYCOUNT {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_PWDHISTORYCOUNT", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_PWDLEASTLENGTH {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_PWDLEASTLENGTH", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYAP_PWDMINAGE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYAP_PWDMINAGE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYROLEDESCRIPTION {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYROLEDESCRIPTION", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYROLENAME {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYROLENAME", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYROLEPERMISSION {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYROLEPERMISSION", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYUSERFULLNAME {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYUSERFULLNAME", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYUSERNAME {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYUSERNAME", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYUSERROLE {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYUSERROLE", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_MODIFYUSERUSABILITY {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_MODIFYUSERUSABILITY", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_RESETPASSWORD {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_RESETPASSWORD", resourceCulture);
            }
        }
        
        internal static string USERMGT_RECORD_UNLOCKUSER {
            get {
                return ResourceManager.GetString("USERMGT_RECORD_UNLOCKUSER", resourceCulture);
            }
        }
    }
}
