// Stand-in for Inventor's API (the Autodesk Inventor CAD system, which cannot run here): the
// application, its documents, commands and ribbon as far as EasyUCS calls them, holding their own
// data. Members marked "Host side" do what Inventor itself does (open a document, click a button,
// reset the ribbon); example/ and the tests use them to play Inventor's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Inventor
{
    public interface ApplicationAddInServer
    {
        void Activate(ApplicationAddInSite addInSiteObject, bool firstTime);
        void Deactivate();
        void ExecuteCommand(int commandID);
        object Automation { get; }
    }

    public interface IPictureDisp
    {
    }

    public class ApplicationAddInSite
    {
        public ApplicationAddInSite(Application application)
        {
            Application = application;
        }

        public Application Application { get; }
    }

    public class Application
    {
        public UserInterfaceManager UserInterfaceManager { get; } = new UserInterfaceManager();
        public CommandManager CommandManager { get; } = new CommandManager();
        public TransientGeometry TransientGeometry { get; } = new TransientGeometry();
        public TransientObjects TransientObjects { get; } = new TransientObjects();

        /// <summary>Host side: set to the document that the user has open.</summary>
        public Document ActiveDocument { get; set; }

        /// <summary>The stand-in has no main window, so its handle is 0.</summary>
        public int MainFrameHWND
        {
            get { return 0; }
        }
    }

    public class NameValueMap
    {
    }

    public class ObjectsEnumerator
    {
    }

    #region Documents, coordinate systems and attributes

    public abstract class Document
    {
        public AttributeManager AttributeManager { get; } = new AttributeManager();
        public List<HighlightSet> HighlightSets { get; } = new List<HighlightSet>();

        public HighlightSet CreateHighlightSet()
        {
            var highlightSet = new HighlightSet(HighlightSets);
            HighlightSets.Add(highlightSet);
            return highlightSet;
        }
    }

    public class PartDocument : Document
    {
    }

    public class AssemblyDocument : Document
    {
        public AssemblyDocument()
        {
            ComponentDefinition = new AssemblyComponentDefinition(AttributeManager);
        }

        public AssemblyComponentDefinition ComponentDefinition { get; }
    }

    public class AssemblyComponentDefinition
    {
        internal AssemblyComponentDefinition(AttributeManager attributeManager)
        {
            UserCoordinateSystems = new UserCoordinateSystems(attributeManager);
        }

        public UserCoordinateSystems UserCoordinateSystems { get; }
    }

    public class UserCoordinateSystemDefinition
    {
        public Matrix Transformation { get; set; } = new Matrix();
    }

    /// <summary>
    /// This stub counts from 0, as any List does, so UserCoordinateSystems[1] is the second UCS;
    /// Inventor's collections count from 1.
    /// </summary>
    public class UserCoordinateSystems : List<UserCoordinateSystem>
    {
        private readonly AttributeManager attributeManager;

        internal UserCoordinateSystems(AttributeManager attributeManager)
        {
            this.attributeManager = attributeManager;
        }

        public UserCoordinateSystemDefinition CreateDefinition()
        {
            return new UserCoordinateSystemDefinition();
        }

        public UserCoordinateSystem Add(UserCoordinateSystemDefinition definition)
        {
            var ucs = new UserCoordinateSystem("UCS" + (Count + 1), definition.Transformation, new AttributeSets(attributeManager));
            Add(ucs);
            return ucs;
        }
    }

    public class UserCoordinateSystem
    {
        internal UserCoordinateSystem(string name, Matrix transformation, AttributeSets attributeSets)
        {
            Name = name;
            Transformation = transformation;
            AttributeSets = attributeSets;
        }

        public string Name { get; }
        public Matrix Transformation { get; }
        public AttributeSets AttributeSets { get; }
    }

    public enum ValueTypeEnum
    {
        kIntegerType
    }

    public class Attribute
    {
        internal Attribute(string name, ValueTypeEnum valueType, object value)
        {
            Name = name;
            ValueType = valueType;
            Value = value;
        }

        public string Name { get; }
        public ValueTypeEnum ValueType { get; }
        public object Value { get; }
    }

    public class AttributeSet : List<Attribute>
    {
        internal AttributeSet(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Attribute Add(string attributeName, ValueTypeEnum valueType, object value)
        {
            var attribute = new Attribute(attributeName, valueType, value);
            Add(attribute);
            return attribute;
        }
    }

    public class AttributeSets : List<AttributeSet>
    {
        /// <summary>Registers with the document's attribute manager, which purges across all of them.</summary>
        internal AttributeSets(AttributeManager attributeManager)
        {
            attributeManager.attributeSetsOfDocument.Add(this);
        }

        /// <summary>
        /// This stub ignores copyWithOwner; in Inventor it decides whether the set is copied along
        /// with the object that owns it.
        /// </summary>
        public AttributeSet Add(string attributeSetName, bool copyWithOwner)
        {
            var attributeSet = new AttributeSet(attributeSetName);
            Add(attributeSet);
            return attributeSet;
        }
    }

    public class AttributeManager
    {
        internal readonly List<AttributeSets> attributeSetsOfDocument = new List<AttributeSets>();

        /// <summary>Removes every attribute set of that name in the document (only lists them if checkOnly).</summary>
        public void PurgeAttributeSets(string attributeSetName, bool checkOnly, out object attributeSetsToPurge)
        {
            var found = new List<AttributeSet>();
            foreach (AttributeSets attributeSets in attributeSetsOfDocument)
            {
                found.AddRange(attributeSets.Where(set => set.Name == attributeSetName));
                if (!checkOnly)
                    attributeSets.RemoveAll(set => set.Name == attributeSetName);
            }
            attributeSetsToPurge = found;
        }
    }

    public class HighlightSet : List<object>
    {
        private readonly List<HighlightSet> documentHighlightSets;

        internal HighlightSet(List<HighlightSet> documentHighlightSets)
        {
            this.documentHighlightSets = documentHighlightSets;
        }

        /// <summary>
        /// This stub only stores the colour; in Inventor it is the colour the set's items are
        /// highlighted with in the graphics window.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>Removes the set, and with it its highlighting, from its document.</summary>
        public void Delete()
        {
            documentHighlightSets.Remove(this);
        }

        public void AddItem(object item)
        {
            Add(item);
        }
    }

    #endregion

    #region Commands

    public enum CommandTypesEnum
    {
        kShapeEditCmdType
    }

    public enum ButtonDisplayEnum
    {
        kAlwaysDisplayText
    }

    public enum SelectionFilterEnum
    {
        kWorkPointFilter,
        kWorkPlaneFilter
    }

    public delegate void ButtonDefinitionSink_OnExecuteEventHandler(NameValueMap context);

    public class ButtonDefinition
    {
        internal ButtonDefinition(string displayName, string internalName)
        {
            DisplayName = displayName;
            InternalName = internalName;
        }

        public string DisplayName { get; }
        public string InternalName { get; }

        public event ButtonDefinitionSink_OnExecuteEventHandler OnExecute;

        /// <summary>Host side: the user clicks the button.</summary>
        public void Execute()
        {
            OnExecute?.Invoke(new NameValueMap());
        }
    }

    public class ControlDefinitions
    {
        /// <summary>
        /// This stub keeps only the two names; Inventor also uses the classification, client id,
        /// description, tooltip, icons and display style for the command and its button.
        /// </summary>
        public ButtonDefinition AddButtonDefinition(string displayName, string internalName, CommandTypesEnum classification, string clientId,
            string descriptionText, string toolTipText, IPictureDisp standardIcon, IPictureDisp largeIcon, ButtonDisplayEnum buttonDisplay)
        {
            return new ButtonDefinition(displayName, internalName);
        }
    }

    public class CommandManager
    {
        // One line read from standard input at a time; a pick that is ended leaves its read waiting
        // for the next pick.
        private static Task<string> pendingLine;
        private static TextReader pendingReader;
        // Each pick takes the next number; StopActiveCommand and a newer pick move it on, which ends it.
        private int activeCommand;

        public ControlDefinitions ControlDefinitions { get; } = new ControlDefinitions();

        /// <summary>
        /// Stands in for the user's pick in the graphics window: prints the prompt and reads one line
        /// of standard input, "x y z": the work point's coordinates (kWorkPointFilter) or the work
        /// plane's normal (kWorkPlaneFilter). The message loop runs while it waits, as in Inventor. An
        /// empty line, end of input, anything else, or StopActiveCommand cancels (null), as Esc does.
        /// </summary>
        public object Pick(SelectionFilterEnum filter, string prompt)
        {
            Console.WriteLine(prompt);
            int command = ++activeCommand;
            if (pendingLine == null || pendingReader != Console.In)
            {
                TextReader reader = pendingReader = Console.In;
                pendingLine = Task.Run(() => reader.ReadLine());
            }
            Task<string> line = pendingLine;
            while (command == activeCommand && !line.IsCompleted)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            if (command != activeCommand)
                return null;
            pendingLine = null;

            double number;
            double[] xyz = (line.Result ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(word => double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : double.NaN)
                .ToArray();
            if (xyz.Length != 3 || xyz.Any(double.IsNaN))
                return null;
            if (filter == SelectionFilterEnum.kWorkPointFilter)
                return new WorkPoint(new Point(xyz[0], xyz[1], xyz[2]));
            if (xyz.All(value => value == 0))
                return null;
            return new WorkPlane(new Plane(new UnitVector(xyz[0], xyz[1], xyz[2])));
        }

        public void StopActiveCommand()
        {
            activeCommand++;
        }
    }

    #endregion

    #region User interface

    public delegate void UserInterfaceEventsSink_OnResetCommandBarsEventHandler(ObjectsEnumerator commandBars, NameValueMap context);
    public delegate void UserInterfaceEventsSink_OnResetEnvironmentsEventHandler(ObjectsEnumerator environments, NameValueMap context);
    public delegate void UserInterfaceEventsSink_OnResetRibbonInterfaceEventHandler(NameValueMap context);

    public class UserInterfaceEvents
    {
#pragma warning disable 67 // the stand-in never resets command bars or environments
        public event UserInterfaceEventsSink_OnResetCommandBarsEventHandler OnResetCommandBars;
        public event UserInterfaceEventsSink_OnResetEnvironmentsEventHandler OnResetEnvironments;
#pragma warning restore 67
        public event UserInterfaceEventsSink_OnResetRibbonInterfaceEventHandler OnResetRibbonInterface;

        internal void RaiseResetRibbonInterface()
        {
            OnResetRibbonInterface?.Invoke(new NameValueMap());
        }
    }

    public class UserInterfaceManager
    {
        public Ribbons Ribbons { get; } = new Ribbons();
        public UserInterfaceEvents UserInterfaceEvents { get; } = new UserInterfaceEvents();

        /// <summary>
        /// Host side: the user resets the ribbon. The tabs go (the stand-in has none of its own),
        /// then the add-ins are told to build theirs again.
        /// </summary>
        public void ResetRibbon()
        {
            foreach (Ribbon ribbon in Ribbons.Values)
                ribbon.RibbonTabs.Clear();
            UserInterfaceEvents.RaiseResetRibbonInterface();
        }
    }

    public class Ribbons : Dictionary<string, Ribbon>
    {
        internal Ribbons()
        {
            foreach (string name in new[] { "ZeroDoc", "Part", "Assembly", "Drawing", "Presentation" })
                Add(name, new Ribbon());
        }
    }

    public class Ribbon
    {
        public RibbonTabs RibbonTabs { get; } = new RibbonTabs();
    }

    public class RibbonTabs : List<RibbonTab>
    {
        public RibbonTab Add(string displayName, string internalName, string clientId)
        {
            var tab = new RibbonTab(displayName, internalName);
            Add(tab);
            return tab;
        }
    }

    public class RibbonTab
    {
        internal RibbonTab(string displayName, string internalName)
        {
            DisplayName = displayName;
            InternalName = internalName;
        }

        public string DisplayName { get; }
        public string InternalName { get; }
        public RibbonPanels RibbonPanels { get; } = new RibbonPanels();
    }

    public class RibbonPanels : List<RibbonPanel>
    {
        public RibbonPanel Add(string displayName, string internalName, string clientId)
        {
            var panel = new RibbonPanel(this, displayName, internalName);
            Add(panel);
            return panel;
        }
    }

    public class RibbonPanel
    {
        private readonly RibbonPanels parent;

        internal RibbonPanel(RibbonPanels parent, string displayName, string internalName)
        {
            this.parent = parent;
            DisplayName = displayName;
            InternalName = internalName;
        }

        public string DisplayName { get; }
        public string InternalName { get; }
        public CommandControls CommandControls { get; } = new CommandControls();

        public void Delete()
        {
            parent.Remove(this);
        }
    }

    public class CommandControls : List<CommandControl>
    {
        /// <summary>
        /// This stub ignores useLargeIcon and showText; in Inventor they set the button's icon size
        /// and whether its text shows.
        /// </summary>
        public CommandControl AddButton(ButtonDefinition buttonDefinition, bool useLargeIcon, bool showText)
        {
            var control = new CommandControl(buttonDefinition);
            Add(control);
            return control;
        }
    }

    public class CommandControl
    {
        internal CommandControl(ButtonDefinition controlDefinition)
        {
            ControlDefinition = controlDefinition;
        }

        public ButtonDefinition ControlDefinition { get; }
    }

    #endregion
}
