using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using Inventor;

namespace EasyUCS
{
	[GuidAttribute("6EBB14C3-9097-4CE5-A2AA-8A3E646F7955")]
	public partial class AddInServer : Inventor.ApplicationAddInServer
	{
		#region Constructor

		public AddInServer()
		{
		}

		#endregion

		public Inventor.ButtonDefinition m_aboutButton { get; set; }

		#region ApplicationAddInServer Members

        AddEasyUCSButton m_addEasyUCSButton;
        UserInterfaceEvents m_userInterfaceEvents;
        RibbonPanel m_LORVARAWorkFeaturesRibbonPanel;
		RibbonPanel m_LORVARAGeneralRibbonPanel;

		public void Activate(Inventor.ApplicationAddInSite addInSiteObject, bool firstTime)
		{
			try
			{
				globals.g_inventorApplication = addInSiteObject.Application;

				// The button is created before the ribbon, which adds it to the Work Features panel.
				m_addEasyUCSButton = new AddEasyUCSButton("EZ UCS", "Autodesk:EasyUCS:AddEasyUCSButton", CommandTypesEnum.kShapeEditCmdType, globals.AddInClientID(),
					"Adds a UCS from an origin work point and two perpendicular work planes", "EZ UCS", ButtonDisplayEnum.kAlwaysDisplayText);

				// Hook Inventor Ui Events.
				m_userInterfaceEvents = globals.g_inventorApplication.UserInterfaceManager.UserInterfaceEvents;
				UserInterfaceEventsSink_OnResetCommandBarsEventDelegate = new UserInterfaceEventsSink_OnResetCommandBarsEventHandler(UserInterfaceEvents_OnResetCommandBars);
				m_userInterfaceEvents.OnResetCommandBars += UserInterfaceEventsSink_OnResetCommandBarsEventDelegate;
				UserInterfaceEventsSink_OnResetEnvironmentsEventDelegate = new UserInterfaceEventsSink_OnResetEnvironmentsEventHandler(UserInterfaceEvents_OnResetEnvironments);
				m_userInterfaceEvents.OnResetEnvironments += UserInterfaceEventsSink_OnResetEnvironmentsEventDelegate;
				UserInterfaceEventsSink_OnResetRibbonInterfaceEventDelegate = new UserInterfaceEventsSink_OnResetRibbonInterfaceEventHandler(UserInterfaceEvents_OnResetRibbonInterface);
				m_userInterfaceEvents.OnResetRibbonInterface += UserInterfaceEventsSink_OnResetRibbonInterfaceEventDelegate;

				// Build the tab, the panel and the button.
				UserInterfaceEvents_OnResetRibbonInterface(null);
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}

		public void Deactivate()
		{
			try
			{
				// Remove Inventor Ui Events.                
				m_userInterfaceEvents.OnResetCommandBars -= UserInterfaceEventsSink_OnResetCommandBarsEventDelegate;
                m_userInterfaceEvents.OnResetEnvironments -= UserInterfaceEventsSink_OnResetEnvironmentsEventDelegate;
				m_userInterfaceEvents.OnResetRibbonInterface -= UserInterfaceEventsSink_OnResetRibbonInterfaceEventDelegate;
				UserInterfaceEventsSink_OnResetCommandBarsEventDelegate = null;
                UserInterfaceEventsSink_OnResetEnvironmentsEventDelegate = null;
				UserInterfaceEventsSink_OnResetRibbonInterfaceEventDelegate = null;
				m_userInterfaceEvents = null;

                // Only the Work Features panel is deleted here. The tab and the general panel are
                // not touched.
                if (m_LORVARAWorkFeaturesRibbonPanel != null)
				{
                    m_LORVARAWorkFeaturesRibbonPanel.Delete();
				}
				// Releases the COM reference to Inventor. Nothing may use
				// globals.g_inventorApplication after this point, since it is set to null.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(globals.g_inventorApplication);
				globals.g_inventorApplication = null;

				// Force a garbage collection to ensure all objects are released.
				// The finalize methods of the wrapped objects will release
				// the Inventor objects.
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}

		public void ExecuteCommand(int CommandID)
		{
		}

		public object Automation
		{
			// This property is provided to allow the AddIn to expose an API
			// of its own to other programs. Typically, this  would be done by
			// implementing the AddIn's API interface in a class and returning
			// that class object through this property.
			get
			{
				return null;
			}
		}

		#endregion

		#region User interface definition

        /// <summary>
        /// These reset handlers are empty on purpose, so resetting command bars or environments
        /// does nothing in this add-in.
        /// </summary>
        private void UserInterfaceEvents_OnResetCommandBars(ObjectsEnumerator commandBars, NameValueMap context)
		{
		}
        private void UserInterfaceEvents_OnResetEnvironments(ObjectsEnumerator environments, NameValueMap context)
		{
		}

		// This event is fired just after the UI is reset           
		private void UserInterfaceEvents_OnResetRibbonInterface(NameValueMap context)
		{
			try
			{
                UserInterfaceManager userInterfaceManager = globals.g_inventorApplication.UserInterfaceManager;

                // Get the Ribbons.
                Ribbons ribbons = userInterfaceManager.Ribbons;

                // Get the assembly Ribbon.
                Ribbon assemblyRibbon = ribbons["Assembly"];

                // Get the ribbon tabs.
                RibbonTabs ribbonTabs = assemblyRibbon.RibbonTabs;

                // Add the Lorvara Utilities Ribbon Tab.
                RibbonTab lorvaraUtilitiesRibbonTab = ribbonTabs.Add("LORVARA Utilities", "id_TabLORVARAUtilities", globals.AddInClientID());

				// Get the ribbon panels.               
                RibbonPanels ribbonPanels = lorvaraUtilitiesRibbonTab.RibbonPanels;
                
				// Add Lorvara Ribbon Panels.
                m_LORVARAWorkFeaturesRibbonPanel = ribbonPanels.Add("Work Features", "Autodesk:WorkFeatures:LORVARAUtilRibbonPanel", globals.AddInClientID());
                // The button must be created before this runs, because m_addEasyUCSButton is
                // dereferenced here.
                m_LORVARAWorkFeaturesRibbonPanel.CommandControls.AddButton(m_addEasyUCSButton.ButtonDefinition, false, true);
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}
		#endregion

		#region Interface implementation

        private Inventor.UserInterfaceEventsSink_OnResetCommandBarsEventHandler UserInterfaceEventsSink_OnResetCommandBarsEventDelegate;
        private Inventor.UserInterfaceEventsSink_OnResetEnvironmentsEventHandler UserInterfaceEventsSink_OnResetEnvironmentsEventDelegate;
        private Inventor.UserInterfaceEventsSink_OnResetRibbonInterfaceEventHandler UserInterfaceEventsSink_OnResetRibbonInterfaceEventDelegate;
		#endregion
	}
}
