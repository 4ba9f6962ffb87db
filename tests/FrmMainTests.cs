/*
 * Drives the main form and the general-info form through reflection, without showing them, and
 * checks their fields, labels and the XML files they write. Each test gets a new frmMain and a new
 * temp folder that is also the current directory. Plan and injector text built here goes straight
 * into the private parse methods. Load resets the form's TPInfo and listTestSteps first and
 * refreshes the labels only after a successful parse. The conversion tests write the plan XML
 * before the injector XML, so the target folder exists by the time the injector file is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AVM2_PC_EUI_Testplan_Converter;
using Xunit;

// The tests change the process's current directory, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit creates a new instance for each test, so the constructor and Dispose wrap every single
/// test.
/// </summary>
public class FrmMainTests : IDisposable
{
    /// <summary>
    /// Tests expect the two folders above the file, ACME and EUI-7, to become the manufacturer and
    /// injector type, and the file's folder to become TPDir.
    /// </summary>
    const string PlanPath = "/AVM2/EUI/Testplans/ACME/EUI-7/plan.tpn";
    /// <summary>
    /// Tab-separated injector row; the conversion test expects AMP1.amp to come out as AMP1.xml,
    /// 0.2 as InjectorDelay and the last field, 7.5, as PlungerD.
    /// </summary>
    const string InjectorData = "AMP1.amp\t12\t0.3\t4\t1\t3000\t0.5\t1.5\t50\t1\t0.2\t7.5";
    readonly string oldDir = Environment.CurrentDirectory;
    readonly string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly frmMain main = new frmMain();

    public FrmMainTests()
    {
        Directory.CreateDirectory(tmp);
        // The folder is created before it becomes the current directory, so the change of
        // directory does not fail.
        Environment.CurrentDirectory = tmp;
    }

    public void Dispose()
    {
        // The old directory is restored first, so tmp is no longer the current directory when it
        // is deleted recursively.
        Environment.CurrentDirectory = oldDir;
        main.Dispose();
        Directory.Delete(tmp, true);
    }

    static object Call(object o, string name, params object[] args)
    {
        // Finds private methods too, by name only, and rethrows the inner exception so a test sees
        // the form's own exception rather than the reflection wrapper.
        try { return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    static T Get<T>(object o, string name)
    {
        // Looks only at non-public instance fields, so a public field is not found and the call
        // fails with a null reference.
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    static void Set(object o, string name, object value)
    {
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    static string Lines(params string[] lines)
    {
        // Each line ends in CRLF, the last one too, so Lines("a", "b") gives "a\r\nb\r\n".
        return string.Concat(lines.Select(l => l + "\r\n"));
    }

    /// <summary>A plan file: pressure, temperature and boost codes go into the third line.</summary>
    static string Plan(string header = "1.3\tAVM2 EUI Testplan Info File", string pressure = "0",
        string temperature = "0", string boost = "0", params string[] steps)
    {
        string general = string.Join("\t", "1", "Std plan", "M", "T", "N", "0", "0", "0", "0", "2", "5", "20", "60",
            "0", "0", "1", "0", pressure, temperature, boost, "0", "0", "30", "90");
        // Layout is the header, a filler second line, the general line, the line "3", and then one
        // line for each step.
        return Lines(new[] { header, "x", general, "3" }.Concat(steps).ToArray());
    }

    static string Plan()
    {
        // The three leading steps plus a Delivery and a P2 Response for each of these two lines
        // give the seven steps that the tests expect.
        return Plan(steps: new[] { "2\tIdle\t600\t1.2\t10\t20\t0.5\t1.5", "2\tFull\t1800\t2.5\t80\t95\t0.6\t1.6" });
    }

    /// <summary>Loads a plan as buttonF1_Click does once the file dialog has given a file.</summary>
    int Load(string text, string path)
    {
        // Fresh objects clear anything left by an earlier Load, which matters where one test loads
        // twice.
        Set(main, "TPInfo", new TestPlanInfo());
        Set(main, "listTestSteps", new List<TestStep>());
        int result = (int)Call(main, "parseTPFile", new MemoryStream(Encoding.UTF8.GetBytes(text)), path);
        // parseTPFile returns 0 when it accepts the file and 1 when it refuses it, and the labels
        // are refreshed only after a 0.
        if (result == 0)
        {
            main.refreshGenInfo();
        }
        return result;
    }

    TestPlanInfo Info { get { return Get<TestPlanInfo>(main, "TPInfo"); } }

    List<TestStep> Steps { get { return Get<List<TestStep>>(main, "listTestSteps"); } }

    [Fact]
    public void StartKeepsEditConvertAndInjectorBoxDisabled()
    {
        // The Load handler is called directly, because the form is never shown.
        Call(main, "frmMain_Load", main, EventArgs.Empty);

        Assert.Equal("Version: 1.00", Get<Label>(main, "lblVersion").Text);
        Assert.NotNull(Get<PictureBox>(main, "pictureBox1").Image);
        Assert.False(Get<Button>(main, "buttonF2").Enabled);
        Assert.False(Get<Button>(main, "buttonF3").Enabled);
        Assert.False(Get<CheckBox>(main, "checkBoxInjInfo").Enabled);
    }

    [Fact]
    public void LoadTakesManufacturerAndTypeFromFoldersAndBuildsSteps()
    {
        Assert.Equal(0, Load(Plan(), PlanPath));

        Assert.Equal("ACME", Info.VehicleMfr);
        Assert.Equal("EUI-7", Info.InjectorType);
        Assert.Equal("plan.tpn.xml", Info.TestPlan);
        Assert.Equal("/AVM2/EUI/Testplans/ACME/EUI-7", Info.TPDir);
        Assert.Equal(new[] { "ms", "mm3/st", "bar", "°C" },
            new[] { Info.TimingUnitsTxt, Info.MeteringUnitsTxt, Info.PressureUnitsTxt, Info.TemperatureUnitsTxt });
        Assert.Equal(new[] { "2.3", "3.2", "4.1", "2.1" },
            new[] { Info.TimingUnitsFormat, Info.MeteringUnitsFormat, Info.PressureUnitsFormat, Info.TemperatureUnitsFormat });
        Assert.Equal(new[] { "Resistance", "Coil test on", "Coil test off", "Delivery", "P2 Response", "Delivery", "P2 Response" },
            Steps.Select(s => s.strTType));
        // Index 6 is the P2 Response of the second plan line, so its number is 7 and its comment,
        // speed and limits come from the "Full" line.
        TestStep p2 = Steps[6];
        Assert.Equal(new[] { "7", "Full", "1800", "2.5", "0.6", "1.6", ": 07 : P2 Response" },
            new[] { p2.strStepNum, p2.strStepComment, p2.strSpeed, p2.strSCVPulse, p2.strParameterMin, p2.strParameterMax, p2.strStepAndTestType });
        Assert.Equal("ACME", Get<Label>(main, "lblMfrTxt").Text);
        Assert.Equal("EUI-7", Get<Label>(main, "lblInjTypTxt").Text);
        Assert.Equal("Std plan", Get<TextBox>(main, "lblTstCmtTxt").Text);
    }

    [Fact]
    public void LoadRefusesWrongVersionAndWrongSignature()
    {
        Assert.Equal(1, Load(Plan(header: "1.4\tAVM2 EUI Testplan Info File"), PlanPath));
        Assert.Equal(1, Load(Plan(header: "1.3\tSome Other File"), PlanPath));
    }

    [Fact]
    public void LoadOfPlanInManufacturerFolderAsksForManufacturerAndType()
    {
        Assert.Equal(0, Load(Plan(), "/AVM2/EUI/Testplans/ACME/plan.tpn"));

        Assert.Equal("plan.tpn", Info.TPFileLoaded);
        Assert.Equal("plan.tpn.xml", Info.TestPlan);
        Assert.Null(Info.VehicleMfr);
        Assert.Null(Info.InjectorType);
    }

    [Fact]
    public void EditGeneralInfoSavesIntoPlanAndRefreshesMain()
    {
        // This path is not under a manufacturer and type folder, so NewFilepath stays null until
        // frmGenInfo sets it.
        Load(Plan(), "/plans/other.tpn");
        Assert.Null(Info.NewFilepath);
        // F12 leaves the plan as it was, even after the unit was changed.
        frmGenInfo cancelled = new frmGenInfo(Info, main);
        Call(cancelled, "frmGenInfo_Load", cancelled, EventArgs.Empty);
        Get<RadioButton>(cancelled, "radioBDegF").Checked = true;
        Call(cancelled, "buttonF12_Click", cancelled, EventArgs.Empty);
        Assert.Equal("1", Info.TempDemandType);

        frmGenInfo edit = new frmGenInfo(Info, main);
        Call(edit, "frmGenInfo_Load", edit, EventArgs.Empty);
        Get<TextBox>(edit, "txtMfr").Text = "BOSCH";
        Get<TextBox>(edit, "txtInjTyp").Text = "UI-1";
        Get<TextBox>(edit, "txtTstCmt").Text = "Edited";
        // 212 °F entered with the °F button is stored as 100 °C, since (212 − 32) / 1.8 = 100.
        Get<TextBox>(edit, "txtTmpDmd").Text = "212";
        Get<RadioButton>(edit, "radioBDegF").Checked = true;

        Call(edit, "buttonF1_Click", edit, EventArgs.Empty);

        Assert.Equal("Edited", Info.TestComment);
        Assert.Equal(100, double.Parse(Info.TempDemand), 6);
        // The new folder is a fixed root joined with the manufacturer and type entered in the
        // dialog.
        string dir = Path.Combine(Path.Combine(@"C:\Torvomex\EUI\Testplans", "BOSCH"), "UI-1");
        Assert.Equal(dir, Info.NewDirectory);
        Assert.Equal(Path.Combine(dir, "other.tpn.xml"), Info.NewFilepath);
        Assert.Equal("BOSCH", Get<Label>(main, "lblMfrTxt").Text);
    }

    [Fact]
    public void ConvertWritesTheTestPlanXml()
    {
        Load(Plan(), PlanPath);

        // A return of 0 means the plan XML was written to Info.NewFilepath.
        Assert.Equal(0, Call(main, "createTestPlanXML"));

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(File.ReadAllText(Info.NewFilepath));
        // Every query starts at the root element TestFile; a missing node throws a null reference,
        // which fails the test.
        Func<string, string> at = xpath => doc.SelectSingleNode("/TestFile/" + xpath).InnerText;
        Assert.Equal("AVM2 EUI Test Plan File", at("Fileheader/Signature"));
        Assert.Equal("ACME", at("TestGeneral/VehicleManufacturer"));
        Assert.Equal("plan.tpn.xml", at("TestGeneral/TestPlan"));
        Assert.Equal("40", at("TestGeneral/TempDemand"));
        Assert.Equal("5", at("Limits/Max/SupplyPress"));
        Assert.Equal("0.000", at("Limits/Max/BoostPress"));
        Assert.Equal("30", at("Limits/Min/InjectorTemp"));
        Assert.Equal("bar", at("Units/PressureUnitsTxt"));
        Assert.Equal(7, doc.SelectNodes("/TestFile/TestSteps/TStep").Count);
        // XPath counts from 1, so TStep[4] is the first Delivery step, and its ParameterMax of 20
        // comes from the Idle line.
        Assert.Equal("7.000", at("TestSteps/TStep[4]/TestType"));
        Assert.Equal("20", at("TestSteps/TStep[4]/ParameterMax"));
    }

    /// <summary>Writes the injector file into the temp folder, loads a plan kept there, ticks the box and then names the plan.</summary>
    void LoadPlanBeside(string injector)
    {
        // The injector file has to exist before checkForInjFile looks for it beside the loaded
        // plan.
        File.WriteAllText(Path.Combine(tmp, "Injector.inf"), injector);
        Load(Plan(), Path.Combine(tmp, "plan.tpn"));
        Call(main, "checkForInjFile");
        // The temp folder is not laid out as manufacturer and type folders, so both names are set
        // by hand and then pushed to the labels.
        Info.VehicleMfr = "ACME";
        Info.InjectorType = "EUI-7";
        main.refreshGenInfo();
    }

    int ParseInjector()
    {
        InjectorInfo inj = Get<InjectorInfo>(main, "InjInfo");
        // The FilePath opened here is the one that checkForInjFile stored in InjInfo.
        using (Stream s = File.OpenRead(inj.FilePath))
        {
            return (int)Call(main, "parseInjectorInfo", s, inj.FilePath);
        }
    }

    [Fact]
    public void InjectorFileBesideThePlanIsConverted()
    {
        LoadPlanBeside(Lines("1.01\tAVM2 EUI Injector Info File", "x", InjectorData));
        // As buttonF3_Click does: the plan first, which makes the folder, then the injector file.
        Assert.Equal(0, Call(main, "createTestPlanXML"));
        Assert.Equal(0, ParseInjector());

        Assert.Equal(0, Call(main, "createInjInfoXML"));

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(File.ReadAllText(Path.Combine(Info.NewDirectory, "Injector.inf.xml")));
        Assert.Equal("AMP1.xml", doc.SelectSingleNode("/InjectorType/Data/AmplifierType").InnerText);
        Assert.Equal("7.5", doc.SelectSingleNode("/InjectorType/Data/PlungerD").InnerText);
        Assert.Equal("0.2", doc.SelectSingleNode("/InjectorType/Data/InjectorDelay").InnerText);
    }

    [Fact]
    public void InjectorFileVersionAndSignatureRules()
    {
        // Version 0.9 is refused, a wrong signature is refused, and 1.00 is accepted but leaves
        // PlungerD at "0.000", where 1.01 gives 7.5.
        LoadPlanBeside(Lines("0.9\tAVM2 EUI Injector Info File", "x", InjectorData));
        Assert.Equal(1, ParseInjector());

        File.WriteAllText(Path.Combine(tmp, "Injector.inf"), Lines("1.01\tOther File", "x", InjectorData));
        Assert.Equal(1, ParseInjector());

        File.WriteAllText(Path.Combine(tmp, "Injector.inf"), Lines("1.00\tAVM2 EUI Injector Info File", "x", InjectorData));
        Assert.Equal(0, ParseInjector());
        Assert.Equal("0.000", Get<InjectorInfo>(main, "InjInfo").PlungerD);
    }

    [Fact]
    public void BoostCalibrationGivesFourStepsWithPressuresInThePlanUnit()
    {
        // Pressure code 2 is PSI: 14.5 PSI to the bar.
        Assert.Equal(0, Load(Plan(pressure: "2", boost: "1", steps: "2\tIdle\t600\t1.2\t10\t20\t0\t0\t2\t1\t2\t3\t4\t100\t200"), PlanPath));

        Assert.Equal("PSI", Info.PressureUnitsTxt);
        Assert.Equal(0.4 * 14.5, double.Parse(Info.BoostPressMin), 6);
        Assert.Equal(0.6 * 14.5, double.Parse(Info.BoostPressMax), 6);
        Assert.Equal(new[] { "Delivery", "Peak Pressure", "T0", "T1" }, Steps.Skip(3).Select(s => s.strTType));
        TestStep peak = Steps[4], t0 = Steps[5], t1 = Steps[6];
        Assert.Equal(new[] { "8.000", "3", "PSI" }, new[] { peak.strTestType, peak.strUnits, peak.strUnitsTxt });
        // The peak limits of 100 and 200 bar become 1450 and 2900 PSI at 14.5 PSI to the bar.
        Assert.Equal(1450, double.Parse(peak.strParameterMin), 6);
        Assert.Equal(2900, double.Parse(peak.strParameterMax), 6);
        // 29 PSI is the step's threshold of 2 bar × 14.5.
        Assert.Equal(29, double.Parse(t0.strThreshT), 6);
        Assert.Equal(new[] { "1", "2", "3", "4" }, new[] { t0.strParameterMin, t0.strParameterMax, t1.strParameterMin, t1.strParameterMax });
    }

    [Fact]
    public void FahrenheitPlanConvertsInjectorTemperaturesAndTempDemand()
    {
        Load(Plan(temperature: "1", steps: new string[0]), PlanPath);

        Assert.Equal("°F", Info.TemperatureUnitsTxt);
        // 86 and 194 are the plan's 30 and 90 °C, worked as 30 × 1.8 + 32 and 90 × 1.8 + 32.
        Assert.Equal(new[] { "86", "194" }, new[] { Info.InjectorTempMin, Info.InjectorTempMax });
        Assert.Equal("104", Info.TempDemand);
        Assert.Equal("Temp Demand (°F):", Get<Label>(main, "lblTmpDmd").Text);

        // A demand entered in °F on a °C plan is turned back into °C.
        Info.TemperatureUnits = "1";
        // Demand type 2 marks the demand as entered in °F, so 212 is stored as 100 on the °C plan.
        Info.TempDemandType = "2";
        Info.TempDemand = "212";
        main.refreshGenInfo();
        Assert.Equal(100, double.Parse(Info.TempDemand), 6);
    }

    [Fact]
    public void PressureConvertGivesZeroForAnUnknownUnit()
    {
        // Converting 2 with the codes 0 and 2 gives 29, which is bar to PSI; the unknown code 8
        // gives 0 instead of an error.
        Assert.Equal(29, UnitConversions.pressureConvert(2, 0, 2), 6);
        Assert.Equal(0, UnitConversions.pressureConvert(2, 0, 8));
    }
}
