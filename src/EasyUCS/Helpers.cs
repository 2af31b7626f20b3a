/*
 * Wraps an Inventor button definition so that a command can be placed on the ribbon and run code
 * when clicked. The abstract Button constructor converts any icons to IPictureDisp, registers the
 * definition with the command manager, and hooks its OnExecute event to an abstract handler.
 * AddEasyUCSButton supplies that handler, which opens the EZ UCS dialog. The constructor reads the
 * Inventor application from globals, so that reference must be set before any button is built.
 */
using System;
using Inventor;
using reflectapi = System.Reflection;
using System.Drawing;
using Microsoft.Win32;

namespace EasyUCS
{
	class AddEasyUCSButton:Button
	{
		#region Constructor

        public AddEasyUCSButton(string displayName, string internalName, CommandTypesEnum commandType, string clientId,
            string description, string tooltip, System.Drawing.Icon standardIcon, System.Drawing.Icon largeIcon, ButtonDisplayEnum buttonDisplayType)
            : base(displayName, internalName, commandType, clientId, description, tooltip, standardIcon, largeIcon, buttonDisplayType)
		{
		}
		#endregion

		#region Button Implementation

        public AddEasyUCSButton(string displayName, string internalName, CommandTypesEnum commandType, string clientId,
            string description, string tooltip, ButtonDisplayEnum buttonDisplayType)
            : base(displayName, internalName, commandType, clientId, description, tooltip, buttonDisplayType)
		{
		}

		/// <summary>
		/// Runs when the user clicks the ribbon button; the actual work happens in the dialog it
		/// opens.
		/// </summary>
		protected override void  ButtonDefinition_OnExecute(Inventor.NameValueMap context)
		{
			try
			{
				// This cast requires an assembly as the active document. With any other document
				// it throws, the catch shows the exception text, and no dialog opens.
				Inventor.AssemblyDocument activeDoc = (Inventor.AssemblyDocument)globals.g_inventorApplication.ActiveDocument;
				

                // display the form
                InvAddIn.Form_EZUCS myWindow = new InvAddIn.Form_EZUCS();
                // Show is modeless, so this returns at once and the dialog runs its own picks.
                // Each click creates a new dialog.
                myWindow.Show();
 				
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}
		#endregion	
		
	}

	abstract partial class Button
	{
		private ButtonDefinition m_buttonDefinition;

		/// <summary>
		/// The delegate is kept in a field so that the same instance stays referenced while it is
		/// subscribed to OnExecute.
		/// </summary>
		private Inventor.ButtonDefinitionSink_OnExecuteEventHandler ButtonDefinition_OnExecuteEventDelegate;

        #region Properties

        /// <summary>
        /// Static pass-through to globals.g_inventorApplication; setting it changes the application
        /// that every other class reads.
        /// </summary>
        public static Inventor.Application InventorApplication
        {
            get { return globals.g_inventorApplication; }
            set { globals.g_inventorApplication = value; }
        }

        #endregion

        #region Constructors

        public Button(string displayName, string internalName, CommandTypesEnum commandType, string clientId,
            string description, string tooltip, Icon standardIcon, Icon largeIcon, ButtonDisplayEnum buttonDisplayType)
        {
            // Null icons give null pictures, so the seven-argument constructor registers a
            // definition with no images.
            IPictureDisp standardIconIPictureDisp = ImageConverter.ConvertIconToIPictureDisp(standardIcon);
            IPictureDisp largeIconIPictureDisp = ImageConverter.ConvertIconToIPictureDisp(largeIcon);

            m_buttonDefinition = InventorApplication.CommandManager.ControlDefinitions.AddButtonDefinition(displayName, internalName, commandType, clientId,
                description, tooltip, standardIconIPictureDisp, largeIconIPictureDisp, buttonDisplayType);

            // Subscribed only after the definition exists; the call is dispatched to the subclass
            // override.
            ButtonDefinition_OnExecuteEventDelegate = new ButtonDefinitionSink_OnExecuteEventHandler(ButtonDefinition_OnExecute);
            m_buttonDefinition.OnExecute += ButtonDefinition_OnExecuteEventDelegate;
        }

        public Button(string displayName, string internalName, CommandTypesEnum commandType, string clientId,
            string description, string tooltip, ButtonDisplayEnum buttonDisplayType)
            : this(displayName, internalName, commandType, clientId, description, tooltip, null, null, buttonDisplayType)
        {
        }

        #endregion

		protected abstract void ButtonDefinition_OnExecute(Inventor.NameValueMap context);

        public ButtonDefinition ButtonDefinition
        {
            get {return m_buttonDefinition;}
        }

    }
}
