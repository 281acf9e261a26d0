namespace QUADANIX.iLEANTools.Example
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.driver = new QUADANIX.iDriver(this.components);
            this.availability1 = new QUADANIX.iLEANTools.Availability.iAvailability(this.components);
            this.performance1 = new LeanTools.Performance.iPerformance(this.components);
            this.scaledPerformance1 = new QUADANIX.iLEANTools.Performance.iPerformance(this.components);
            this.performance21 = new QUADANIX.iLEANTools.Performance.iPerformance2(this.components);
            this.quality1 = new LeanTools.Quality.iQuality(this.components);
            this.scaledQuality1 = new QUADANIX.iLEANTools.Quality.iQuality(this.components);
            this.oee1 = new QUADANIX.iLEANTools.OEE.iOEE(this.components);
            this.utilization1 = new LeanTools.Utilization.iUtilization(this.components);
            this.scaledUtilization1 = new QUADANIX.iLEANTools.Utilization.iUtilization(this.components);
            this.teep1 = new LeanTools.TEEP.iTEEP(this.components);
            this.scaledTEEP1 = new QUADANIX.iLEANTools.TEEP.iTEEP(this.components);
            this.adder1 = new QUADANIX.iLEANTools.Calculators.iAdder(this.components);
            this.multiplier1 = new QUADANIX.iLEANTools.Calculators.iMultiplier(this.components);
            this.rounders1 = new QUADANIX.iLEANTools.Calculators.iRounders(this.components);
            this.timeConverter1 = new QUADANIX.iLEANTools.Timer.iTimeConverter(this.components);
            this.timer1 = new QUADANIX.iLEANTools.Timer.iTimer(this.components);
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.circularProgress1 = new QUADANIX.iLEANTools.CircularProgress.iCircularProgress();
            this.lstTags = new System.Windows.Forms.ListBox();
            this.cbxSelected = new System.Windows.Forms.ComboBox();
            this.grdSelected = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // driver
            // 
            this.driver.Tags = new string[] {
            "OperatingTime=420",
            "PlannedProductionTime=480",
            "TotalPieces=400",
            "IdealRunRate=1",
            "ActualQuantity=90",
            "PlannedQuantity=120",
            "GoodPieces=380",
            "OperatingHoursPerDay=16",
            "OperatingDaysPerYear=250",
            "Running=1",
            "Availability=0",
            "Performance=0",
            "ScaledPerformance=0",
            "Performance2=0",
            "Quality=0",
            "ScaledQuality=0",
            "OEE=0",
            "Utilization=0",
            "ScaledUtilization=0",
            "TEEP=0",
            "ScaledTEEP=0",
            "Scrap=0",
            "GoodTime=0",
            "RoundedOEE=0",
            "OperatingHours=0",
            "RunTime=0"};
            // 
            // availability1
            // 
            this.availability1.Driver = this.driver;
            this.availability1.OperatingTime = "OperatingTime";
            this.availability1.PlannedProductionTime = "PlannedProductionTime";
            this.availability1.Availability = "Availability";
            // 
            // performance1
            // 
            this.performance1.Driver = this.driver;
            this.performance1.TotalPieces = "TotalPieces";
            this.performance1.OperatingTime = "OperatingTime";
            this.performance1.IdealRunRate = "IdealRunRate";
            this.performance1.Performance = "Performance";
            // 
            // scaledPerformance1
            // 
            this.scaledPerformance1.Driver = this.driver;
            this.scaledPerformance1.TotalPieces = "TotalPieces";
            this.scaledPerformance1.OperatingTime = "OperatingTime";
            this.scaledPerformance1.IdealRunRate = "IdealRunRate";
            this.scaledPerformance1.Performance = "ScaledPerformance";
            this.scaledPerformance1.Scale = 100D;
            this.scaledPerformance1.DecimalPlaces = 1;
            // 
            // performance21
            // 
            this.performance21.Driver = this.driver;
            this.performance21.ActualQuantity = "ActualQuantity";
            this.performance21.PlannedQuantity = "PlannedQuantity";
            this.performance21.Performance = "Performance2";
            this.performance21.Scale = 100D;
            this.performance21.DecimalPlaces = 1;
            // 
            // quality1
            // 
            this.quality1.Driver = this.driver;
            this.quality1.GoodPieces = "GoodPieces";
            this.quality1.TotalPieces = "TotalPieces";
            this.quality1.Quality = "Quality";
            // 
            // scaledQuality1
            // 
            this.scaledQuality1.Driver = this.driver;
            this.scaledQuality1.GoodPieces = "GoodPieces";
            this.scaledQuality1.TotalPieces = "TotalPieces";
            this.scaledQuality1.Quality = "ScaledQuality";
            this.scaledQuality1.Scale = 100D;
            this.scaledQuality1.DecimalPlaces = 1;
            // 
            // oee1
            // 
            this.oee1.Driver = this.driver;
            this.oee1.Availability = "Availability";
            this.oee1.Performance = "Performance";
            this.oee1.Quality = "Quality";
            this.oee1.OEE = "OEE";
            // 
            // utilization1
            // 
            this.utilization1.Driver = this.driver;
            this.utilization1.OperatingHoursPerDay = "OperatingHoursPerDay";
            this.utilization1.OperatingDaysPerYear = "OperatingDaysPerYear";
            this.utilization1.Utilization = "Utilization";
            // 
            // scaledUtilization1
            // 
            this.scaledUtilization1.Driver = this.driver;
            this.scaledUtilization1.OperatingHoursPerDay = "OperatingHoursPerDay";
            this.scaledUtilization1.OperatingDaysPerYear = "OperatingDaysPerYear";
            this.scaledUtilization1.Utilization = "ScaledUtilization";
            this.scaledUtilization1.Scale = 100D;
            this.scaledUtilization1.DecimalPlaces = 1;
            // 
            // teep1
            // 
            this.teep1.Driver = this.driver;
            this.teep1.OEE = "OEE";
            this.teep1.Utilization = "Utilization";
            this.teep1.TEEP = "TEEP";
            // 
            // scaledTEEP1
            // 
            this.scaledTEEP1.Driver = this.driver;
            this.scaledTEEP1.OEE = "OEE";
            this.scaledTEEP1.Utilization = "Utilization";
            this.scaledTEEP1.TEEP = "ScaledTEEP";
            this.scaledTEEP1.Scale = 100D;
            this.scaledTEEP1.DecimalPlaces = 1;
            // 
            // adder1
            // 
            this.adder1.Driver = this.driver;
            this.adder1.Collection = "|TotalPieces&1|GoodPieces&-1";
            this.adder1.Result = "Scrap";
            // 
            // multiplier1
            // 
            this.multiplier1.Driver = this.driver;
            this.multiplier1.Collection = "|GoodPieces&1|IdealRunRate&-1";
            this.multiplier1.Result = "GoodTime";
            // 
            // rounders1
            // 
            this.rounders1.Driver = this.driver;
            this.rounders1.Input = "OEE";
            this.rounders1.Output = "RoundedOEE";
            this.rounders1.DecimalPalaces = 2;
            // 
            // timeConverter1
            // 
            this.timeConverter1.Driver = this.driver;
            this.timeConverter1.FromTag = "OperatingTime";
            this.timeConverter1.FromType = QUADANIX.iLEANTools.Timer.TimeType.Minute;
            this.timeConverter1.ToTag = "OperatingHours";
            this.timeConverter1.ToType = QUADANIX.iLEANTools.Timer.TimeType.Hour;
            this.timeConverter1.DecimalPalaces = 2;
            // 
            // timer1
            // 
            this.timer1.Driver = this.driver;
            this.timer1.Collection = "|Running&1&RunTime&Second";
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Enabled = true;
            this.tmrRefresh.Interval = 500;
            this.tmrRefresh.Tick += new System.EventHandler(this.TmrRefresh_Tick);
            // 
            // circularProgress1
            // 
            this.circularProgress1.Driver = this.driver;
            this.circularProgress1.Location = new System.Drawing.Point(12, 12);
            this.circularProgress1.Maximum = 1D;
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(200, 200);
            this.circularProgress1.TagName = "OEE";
            this.circularProgress1.Text = "circularProgress1";
            this.circularProgress1.TextMode = QUADANIX.iLEANTools.CircularProgress.TextMode.Percentage;
            // 
            // lstTags
            // 
            this.lstTags.Location = new System.Drawing.Point(12, 224);
            this.lstTags.Name = "lstTags";
            this.lstTags.Size = new System.Drawing.Size(200, 324);
            // 
            // cbxSelected
            // 
            this.cbxSelected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSelected.Location = new System.Drawing.Point(224, 12);
            this.cbxSelected.Name = "cbxSelected";
            this.cbxSelected.Size = new System.Drawing.Size(564, 23);
            this.cbxSelected.SelectedIndexChanged += new System.EventHandler(this.CbxSelected_SelectedIndexChanged);
            // 
            // grdSelected
            // 
            this.grdSelected.Location = new System.Drawing.Point(224, 44);
            this.grdSelected.Name = "grdSelected";
            this.grdSelected.Size = new System.Drawing.Size(564, 504);
            this.grdSelected.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.GrdSelected_PropertyValueChanged);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.lstTags);
            this.Controls.Add(this.cbxSelected);
            this.Controls.Add(this.grdSelected);
            this.Name = "MainForm";
            this.Text = "iLEANTools example";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private QUADANIX.iDriver driver;
        private QUADANIX.iLEANTools.Availability.iAvailability availability1;
        private LeanTools.Performance.iPerformance performance1;
        private QUADANIX.iLEANTools.Performance.iPerformance scaledPerformance1;
        private QUADANIX.iLEANTools.Performance.iPerformance2 performance21;
        private LeanTools.Quality.iQuality quality1;
        private QUADANIX.iLEANTools.Quality.iQuality scaledQuality1;
        private QUADANIX.iLEANTools.OEE.iOEE oee1;
        private LeanTools.Utilization.iUtilization utilization1;
        private QUADANIX.iLEANTools.Utilization.iUtilization scaledUtilization1;
        private LeanTools.TEEP.iTEEP teep1;
        private QUADANIX.iLEANTools.TEEP.iTEEP scaledTEEP1;
        private QUADANIX.iLEANTools.Calculators.iAdder adder1;
        private QUADANIX.iLEANTools.Calculators.iMultiplier multiplier1;
        private QUADANIX.iLEANTools.Calculators.iRounders rounders1;
        private QUADANIX.iLEANTools.Timer.iTimeConverter timeConverter1;
        private QUADANIX.iLEANTools.Timer.iTimer timer1;
        private System.Windows.Forms.Timer tmrRefresh;
        private QUADANIX.iLEANTools.CircularProgress.iCircularProgress circularProgress1;
        private System.Windows.Forms.ListBox lstTags;
        private System.Windows.Forms.ComboBox cbxSelected;
        private System.Windows.Forms.PropertyGrid grdSelected;
    }
}
