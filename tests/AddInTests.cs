/*
 * Each test gets a fresh stub Application with an assembly as active document and an activated
 * AddInServer, since xUnit builds a new instance of the class per test, and Dispose closes
 * whatever forms are left. Modal message and About boxes would block the call that shows them, so
 * ClosingModalBoxes closes them from a WinForms timer and returns them for counting. The facts
 * check where the button sits on the ribbon and what Deactivate and a ribbon reset do to it. They
 * also check how picks fill the origin and axes, how highlight sets and the Create button follow
 * them, and what UCS and marker attribute Create makes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EasyUCS;
using Inventor;
using InvAddIn;
using Xunit;

// The add-in started as Inventor starts it, on the stand-in in stubs/, and driven as a user would:
// picks typed through Console.SetIn, the dialog's buttons clicked. All tests run on one collection,
// one at a time, since the forms share the UI.
public class AddInTests : IDisposable
{
    private readonly Inventor.Application app = new Inventor.Application();
    private readonly AssemblyDocument assembly = new AssemblyDocument();
    private readonly AddInServer addIn = new AddInServer();

    public AddInTests()
    {
        app.ActiveDocument = assembly;
        addIn.Activate(new ApplicationAddInSite(app), true);
    }

    /// <summary>
    /// The list is copied first because closing a form removes it from OpenForms while the loop
    /// runs.
    /// </summary>
    public void Dispose()
    {
        foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            form.Close();
    }

    private List<RibbonTab> AssemblyTabs
    {
        get { return app.UserInterfaceManager.Ribbons["Assembly"].RibbonTabs; }
    }

    private ButtonDefinition EzUcs
    {
        // Each Single throws unless there is exactly one tab, panel and control, so this also
        // checks that the ribbon holds only the one button.
        get { return AssemblyTabs.Single().RibbonPanels.Single().CommandControls.Single().ControlDefinition; }
    }

    /// <summary>
    /// Twenty rounds of 5 ms pump messages for roughly 100 ms, long enough for the dialog to show
    /// and for the origin pick's background read of its line to finish.
    /// </summary>
    private static void Pump()
    {
        for (int i = 0; i < 20; i++)
        {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    /// <summary>Clicks EZ UCS, with the origin pick answered by the line given.</summary>
    private Form_EZUCS Open(string origin)
    {
        // After its one line the reader gives null, which the stub's Pick treats as a cancel, so
        // any further pick in this click is cancelled; Open("") cancels the origin pick itself.
        Console.SetIn(new StringReader(origin + "\n"));
        EzUcs.Execute();
        Pump();
        // SingleOrDefault gives null when no dialog opened, as on a part.
        return System.Windows.Forms.Application.OpenForms.OfType<Form_EZUCS>().SingleOrDefault();
    }

    private static System.Windows.Forms.Button Button(Form form, string name)
    {
        return (System.Windows.Forms.Button)form.Controls[name];
    }

    /// <summary>Clicks a pick button of the dialog and types the line given for the pick.</summary>
    private static void Pick(Form form, string button, string typed)
    {
        // The stub's Pick starts a fresh read whenever Console.In is not the reader of its pending
        // read, so a new StringReader per pick keeps an older read from answering it.
        Console.SetIn(new StringReader(typed + "\n"));
        Button(form, button).PerformClick();
    }

    /// <summary>Runs the action while closing, as a user pressing OK would, each modal box it opens.</summary>
    private static List<Form> ClosingModalBoxes(Action action)
    {
        var boxes = new List<Form>();
        // The timer ticks on the UI thread inside the modal loop of ShowDialog or a message box,
        // so every 50 ms it can close whatever modal form the action has opened.
        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += (sender, e) =>
            {
                // Copied with ToList because closing a box changes OpenForms.
                foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    boxes.Add(box);
                    box.Close();
                }
            };
            timer.Start();
            action();
        }
        return boxes;
    }

    private static void AssertCoordinates(double x, double y, double z, Coordinates actual)
    {
        Assert.Equal(new[] { x, y, z }, new[] { actual.X, actual.Y, actual.Z }, new ToleranceComparer());
    }

    private class ToleranceComparer : IEqualityComparer<double>
    {
        /// <summary>
        /// Values closer than 1e-9 count as equal, which absorbs rounding from normalising and from
        /// matrix arithmetic.
        /// </summary>
        public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
        /// <summary>
        /// A constant hash puts every value in one bucket, so Equals alone decides.
        /// </summary>
        public int GetHashCode(double value) { return 0; }
    }

    [Fact]
    public void Load_PutsEzUcsOnWorkFeaturesOfLorvaraUtilities_AndARibbonResetBuildsThemAgain()
    {
        RibbonTab tab = AssemblyTabs.Single();
        Assert.Equal("LORVARA Utilities", tab.DisplayName);
        Assert.Equal("Work Features", tab.RibbonPanels.Single().DisplayName);
        Assert.Equal("EZ UCS", EzUcs.DisplayName);

        // ResetRibbon clears every tab and then raises OnResetRibbonInterface, so the tab found
        // again below must have been rebuilt by the add-in's handler.
        app.UserInterfaceManager.ResetRibbon();

        Assert.Equal("LORVARA Utilities", AssemblyTabs.Single().DisplayName);
        Assert.Equal("EZ UCS", EzUcs.DisplayName);
    }

    [Fact]
    public void Unload_DeletesTheWorkFeaturesPanel_KeepsTheTab_AndUnhooksTheResets()
    {
        // On the stand-in ReleaseComObject throws, and Deactivate shows that in a message box.
        Assert.Single(ClosingModalBoxes(addIn.Deactivate));

        // The panel is gone but the tab stays; a reset then clears the tab, and with the handler
        // unhooked nothing builds it again.
        Assert.Empty(AssemblyTabs.Single().RibbonPanels);
        app.UserInterfaceManager.ResetRibbon();
        Assert.Empty(AssemblyTabs);
    }

    [Fact]
    public void EzUcs_OnAnAssembly_OpensTheDialog_PurgesEarlierMarkers_AndPicksTheOriginAtOnce()
    {
        // An earlier UCS carrying both a LORVARA set and another set: opening the dialog must
        // remove only the LORVARA one.
        UserCoordinateSystem earlier = assembly.ComponentDefinition.UserCoordinateSystems.Add(assembly.ComponentDefinition.UserCoordinateSystems.CreateDefinition());
        earlier.AttributeSets.Add("LORVARA", false);
        earlier.AttributeSets.Add("Other", false);

        Form_EZUCS dialog = Open("1 2 3");

        Assert.NotNull(dialog);
        Assert.Equal(new[] { "Other" }, earlier.AttributeSets.Select(set => set.Name));
        // The origin answered at once shows as a WorkPoint in highlight set 0, and the button's
        // ImageIndex moves from 0 (unset, as the cancel test checks) to 1.
        AssertCoordinates(1, 2, 3, ((WorkPoint)assembly.HighlightSets[0].Single()).Point);
        Assert.Equal(1, Button(dialog, "buttonOrigin").ImageIndex);
    }

    [Fact]
    public void EzUcs_OnAPart_ShowsTheErrorAndNoDialog()
    {
        app.ActiveDocument = new PartDocument();

        Assert.Single(ClosingModalBoxes(EzUcs.Execute));

        Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<Form_EZUCS>());
    }

    [Fact]
    public void Create_AddsTheUcsFromOriginXAndY_MarkedByItsCount_OnlyOnceAllThreeAreSet()
    {
        Form_EZUCS dialog = Open("10 20 30");
        // Worked case: the origin is (10, 20, 30); the X pick (0, 2, 0) normalises to (0, 1, 0),
        // the Y normal (0, 0, 3) to (0, 0, 1), and the expected Z below is their cross product,
        // (1·1 − 0·0, 0·0 − 0·1, 0·0 − 1·0) = (1, 0, 0).
        Pick(dialog, "buttonXaxis", "0 2 0");
        Assert.False(Button(dialog, "buttonCreate").Enabled);
        Pick(dialog, "buttonYaxis", "0 0 3");
        // Set 1, red, holds the X pick; set 0, green, holds the origin and then the Y plane at
        // index 1.
        Assert.Equal(new[] { 240, 0, 0 }, new[] { assembly.HighlightSets[1].Color.Red, assembly.HighlightSets[1].Color.Green, assembly.HighlightSets[1].Color.Blue });
        Assert.Equal(new[] { 0, 240, 0 }, new[] { assembly.HighlightSets[0].Color.Red, assembly.HighlightSets[0].Color.Green, assembly.HighlightSets[0].Color.Blue });
        Assert.IsType<WorkPlane>(assembly.HighlightSets[0][1]);

        Button(dialog, "buttonCreate").PerformClick();

        UserCoordinateSystem ucs = assembly.ComponentDefinition.UserCoordinateSystems.Single();
        Inventor.Point origin;
        Vector xAxis, yAxis, zAxis;
        ucs.Transformation.GetCoordinateSystem(out origin, out xAxis, out yAxis, out zAxis);
        AssertCoordinates(10, 20, 30, origin);
        AssertCoordinates(0, 1, 0, xAxis);
        AssertCoordinates(0, 0, 1, yAxis);
        AssertCoordinates(1, 0, 0, zAxis);
        Inventor.Attribute marker = ucs.AttributeSets.Single(set => set.Name == "LORVARA").Single();
        Assert.Equal("UCSInsertionObject", marker.Name);
        Assert.Equal(0, marker.Value);
        // After Create, both highlight sets are empty and the dialog is disposed, not just hidden.
        Assert.All(assembly.HighlightSets, Assert.Empty);
        Assert.True(dialog.IsDisposed);

        dialog = Open("0 0 0");
        Pick(dialog, "buttonXaxis", "1 0 0");
        Pick(dialog, "buttonYaxis", "0 1 0");
        Button(dialog, "buttonCreate").PerformClick();

        // The second UCS's marker takes the count, 2, into its name, where the first was plain
        // UCSInsertionObject.
        Assert.Equal("UCSInsertionObject2", assembly.ComponentDefinition.UserCoordinateSystems[1].AttributeSets.Single().Single().Name);
    }

    [Fact]
    public void ACancelledPick_LeavesItsValueUnset()
    {
        Form_EZUCS dialog = Open("1 2 3");
        Pick(dialog, "buttonXaxis", "1 0 0");
        Pick(dialog, "buttonYaxis", "0 1 0");
        Assert.True(Button(dialog, "buttonCreate").Enabled);

        // An empty line cancels the new origin pick: the old origin is dropped, Create is disabled
        // again, and set 0 keeps only the Y plane.
        Pick(dialog, "buttonOrigin", "");

        Assert.False(Button(dialog, "buttonCreate").Enabled);
        Assert.Equal(0, Button(dialog, "buttonOrigin").ImageIndex);
        Assert.IsType<WorkPlane>(assembly.HighlightSets[0].Single());
    }

    [Fact]
    public void APlaneNotPerpendicularToTheOtherAxis_IsDropped_FromEitherSide()
    {
        Form_EZUCS dialog = Open("0 0 0");
        Pick(dialog, "buttonXaxis", "1 0 0");
        // A normal of (1, 1, 1) against the X axis (1, 0, 0) gives a normalised dot product of
        // 1/√3 ≈ 0.577, so the Y pick is dropped.
        Pick(dialog, "buttonYaxis", "1 1 1");
        Assert.Equal(0, Button(dialog, "buttonYaxis").ImageIndex);
        Assert.False(Button(dialog, "buttonCreate").Enabled);

        Pick(dialog, "buttonYaxis", "0 1 0");
        // Here the newer pick is X: (1, 0.01, 0) against Y (0, 1, 0) gives about 0.01, still
        // enough for the X pick to be dropped and its red set emptied.
        Pick(dialog, "buttonXaxis", "1 0.01 0");

        Assert.Equal(0, Button(dialog, "buttonXaxis").ImageIndex);
        Assert.Empty(assembly.HighlightSets[1]);
        Assert.False(Button(dialog, "buttonCreate").Enabled);
    }

    /// <summary>A pick that waits for its line until the test types it.</summary>
    private class WaitingReader : TextReader
    {
        public readonly ManualResetEventSlim Typed = new ManualResetEventSlim();

        public override string ReadLine()
        {
            // Blocks the background thread on which the stub's Pick reads, not the UI thread, so
            // the dialog keeps pumping while the pick waits.
            Typed.Wait();
            return "0 1 0";
        }
    }

    [Fact]
    public void ClosingTheDialog_ClearsBothHighlightSets_AndStopsAWaitingPick()
    {
        Form_EZUCS dialog = Open("1 2 3");
        Pick(dialog, "buttonXaxis", "1 0 0");
        var reader = new WaitingReader();
        Console.SetIn(reader);
        int ticks = 0;
        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            // Closes the dialog while the Y pick waits; types the line only later, in case it still waits.
            timer.Tick += (sender, e) =>
            {
                // Tick 1, about 50 ms in, closes the dialog while the Y pick pumps inside
                // PerformClick; tick 10 lets the line through only if the pick still waits, so the
                // test cannot hang.
                if (++ticks == 1)
                    dialog.Close();
                if (ticks == 10)
                    reader.Typed.Set();
            };
            timer.Start();
            Button(dialog, "buttonYaxis").PerformClick();
        }

        // Still unset means PerformClick returned before tick 10, so closing the dialog ended the
        // waiting pick; the Set after it frees the blocked reader thread.
        Assert.False(reader.Typed.IsSet);
        reader.Typed.Set();
        Assert.All(assembly.HighlightSets, Assert.Empty);
        Assert.Empty(assembly.ComponentDefinition.UserCoordinateSystems);
    }

    [Fact]
    public void Help_OpensTheAboutBox_ModalAndCentredOnTheDialog()
    {
        // The empty line cancels the origin pick, so the dialog opens with nothing picked.
        Form_EZUCS dialog = Open("");
        var help = new CancelEventArgs();
        // OnHelpButtonClicked is protected on Form, so reflection calls it as a click on the title
        // bar's help button would.
        MethodInfo onHelpButtonClicked = typeof(Form).GetMethod("OnHelpButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic);

        Form about = ClosingModalBoxes(() => onHelpButtonClicked.Invoke(dialog, new object[] { help })).Single();

        Assert.IsType<About>(about);
        Assert.Equal(FormStartPosition.CenterParent, about.StartPosition);
        Assert.Same(dialog, about.Owner);
        // Cancel set to true shows the dialog marked the help request as handled.
        Assert.True(help.Cancel);
    }
}
