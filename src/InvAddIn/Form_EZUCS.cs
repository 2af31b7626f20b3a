/*
 * A modeless dialog that collects an origin point and two perpendicular plane normals from the
 * active assembly through successive Inventor picks, then adds a user coordinate system there.
 * Each pick handler first clears its own field and highlight, brings Inventor's main window
 * forward, calls Pick, and tries casts in turn to extract geometry. Create is enabled only when
 * origin, normX and normY are all set, and a normal whose dot product with the other exceeds 0.001
 * is rejected. Create builds the frame matrix with Z = X × Y, adds the UCS, tags it with a
 * "LORVARA" attribute set and closes; closing deletes the highlight sets and stops the active
 * command.
 */
#region Using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Inventor;
using EasyUCS;
using System.Runtime.InteropServices;

#endregion

namespace InvAddIn
{
	/// <summary>
	/// Summary description for Form_EZUCS.
	/// </summary>
	public class Form_EZUCS : System.Windows.Forms.Form
	{
        /// <summary>
        /// Each direction stays null until a pick succeeds and passes the perpendicularity check
        /// against the other direction.
        /// </summary>
        private Inventor.UnitVector normX = null;
        private Inventor.UnitVector normY = null;
        /// <summary>
        /// The UCS origin in model space, taken from whichever geometry type the origin pick
        /// yielded.
        /// </summary>
        private Inventor.Point origin = null;
        /// <summary>
        /// Green highlight set shared by the origin and Y-direction selections. It is created in
        /// Form_EZUCS_Shown and deleted and nulled by Create or by closing.
        /// </summary>
        private Inventor.HighlightSet m_selSet = null;
        /// <summary>
        /// Red highlight set, used only for the X-direction selection.
        /// </summary>
        private Inventor.HighlightSet m_XselSet = null;
        /// <summary>
        /// The raw picked objects are kept so that a repeated pick of the same kind can remove the
        /// old object from its highlight set before replacing it.
        /// </summary>
        private object selPnt = null;
        private object selXdir = null;
        private object selYdir = null;
        private System.Windows.Forms.Button buttonOrigin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonXaxis;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonYaxis;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Index 0 is the pending image and index 1 the done image; the pick handlers switch each
        /// button's ImageIndex between them.
        /// </summary>
        private System.Windows.Forms.ImageList imageListSel;
        /// <summary>
        /// Disabled at load and after every pick unless all three inputs are valid.
        /// </summary>
        private System.Windows.Forms.Button buttonCreate;
        // we need external function to draw the application on top of inventor's application
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(int hwnd);
        //-------------------------------------------------------------- Form_EZUCS_Shown --
        private void Form_EZUCS_Shown(object sender, EventArgs e)
        {
            // Highlight sets belong to the active document, so they are created only once the
            // dialog is actually on screen.
            m_selSet = globals.g_inventorApplication.ActiveDocument.CreateHighlightSet();
            m_selSet.Color = globals.g_inventorApplication.TransientObjects.CreateColor(0, 240, 0, 1.0);

            m_XselSet = globals.g_inventorApplication.ActiveDocument.CreateHighlightSet();
            m_XselSet.Color = globals.g_inventorApplication.TransientObjects.CreateColor(240, 0, 0, 1.0);

            // Starts the origin pick as soon as the dialog appears, so the user does not need to
            // click the first button.
            buttonOrigin.PerformClick();
        }
        private double[] origPt = new double[3];
        /// <summary>
        /// Shared scratch arrays for Face.Evaluator.GetNormal. param holds the (u, v) parameter and
        /// is reset to (0, 0) before each call; normal receives the three components. Both the X
        /// and Y handlers reuse them.
        /// </summary>
        private double[] param = new double[2];       
        private double[] normal = new double[3];
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The constructor reads ActiveDocument through CleanupAttributes, so a document must be
		/// open before the form is created.
		/// </summary>
		public Form_EZUCS()
		{
			//
			// Required for Windows Form Designer support
			//
            CleanupAttributes(); // remove attributes from previous run
			// Runs after the purge, so the controls are built only once the earlier LORVARA
			// attribute sets are gone.
			InitializeComponent();
        }
        //------------------------------------------------------- Form_EZUCS_Load --
        private void Form_EZUCS_Load(object sender, EventArgs e)
        {
            // Resets all picked state and button images, so the dialog starts with nothing
            // selected and Create disabled.
            origin = null;
            normX = null;
            normY = null;
            selPnt = null;
            selXdir = null;
            selYdir = null;
            buttonOrigin.ImageIndex = 0;
            buttonXaxis.ImageIndex = 0;
            buttonYaxis.ImageIndex = 0;
            buttonCreate.Enabled = false;
            // The Shown handler creates the highlight sets and starts the first pick; it is hooked
            // here, not in InitializeComponent.
            Shown += new System.EventHandler(Form_EZUCS_Shown);
            //------------------------------------------------------- Form_EZUCS_HelpButtonClicked --
            // Handle the help button click event
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(Form_EZUCS_HelpButtonClicked);
        }//end method defintion

        // This method is executed when the help button is clicked
        private void Form_EZUCS_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling suppresses the default help behaviour, and the About box is shown in its
            // place.
            e.Cancel = true; // Cancel the help request to prevent the help file from loading

            About aboutBox = new About();
            aboutBox.StartPosition = FormStartPosition.CenterParent;  // Center the dialog on the form
            aboutBox.TopMost = true; // form stays on top of inventor if I select this
            // Modal, with this form as owner; Activate afterwards returns focus to the dialog.
            aboutBox.ShowDialog(this); // Pass the current form as the owner

            Activate(); // form to gain focus    
        }//end method definition
      //------------------------------------------------------- buttonOrigin_click --
      private void buttonOrigin_Click(object sender, System.EventArgs e)
      {
          
          // Clearing first means a cancelled or failed pick leaves origin null and Create
          // disabled, rather than keeping the previous point.
          origin = null;
          if (selPnt != null)
              m_selSet.Remove(selPnt);
          selPnt = null;
          buttonOrigin.ImageIndex = 0;
          buttonCreate.Enabled = false;

          // we need to temporarily release dialog, and bring main Inventor Window to the top
          SetForegroundWindow(globals.g_inventorApplication.MainFrameHWND);
          // select a point
          object selectResult1;
          
          // Pick blocks until the user picks or cancels, and a null result skips all extraction.
          // The casts below accept WorkPoint, Point, Vertex and SketchPoint results.
          selectResult1 = globals.g_inventorApplication.CommandManager.Pick(
              SelectionFilterEnum.kWorkPointFilter,
              "Pick Origin point for UCS");

          if (!(selectResult1 == null))
          {
              bool done = false;
              // Each cast gets its own try block. A failed cast simply falls through to the next
              // type, and done records whether any of them succeeded.
              try
              {
                  Inventor.WorkPoint workPnt = (Inventor.WorkPoint)selectResult1;
                  origin = workPnt.Point;
                  done = true;
              }
              catch
              {
              }
              if (!done)
              {
                  try
                  {
                      Inventor.Point point = (Inventor.Point)selectResult1;
                      origin = point;
                      done = true;
                  }
                  catch
                  {
                  }
              }
              if (!done)
              {
                  try
                  {
                      Inventor.Vertex vertex = (Inventor.Vertex)selectResult1;
                      origin = vertex.Point;
                      done = true;
                  }
                  catch
                  {
                  }
              }
              if (!done)
              {
                  try
                  {
                      // A sketch point's model-space position comes from Geometry3d rather than a
                      // Point property.
                      Inventor.SketchPoint point = (Inventor.SketchPoint)selectResult1;
                      origin = point.Geometry3d;
                      done = true;
                  }
                  catch
                  {
                  }
              }
              if (!done)
              {
                  // None of the four casts matched, so origin stays null and nothing is
                  // highlighted.
                  System.Windows.Forms.MessageBox.Show("could not obtain origin point from selection");
              }
              else
              {
                  // Only a successful pick is remembered and highlighted, and the button image
                  // switches to the done state.
                  selPnt = selectResult1;
                  m_selSet.AddItem(selectResult1);
                  buttonOrigin.ImageIndex = 1;
              }
          }
          // The same gate ends every pick handler: Create is enabled only when all three inputs
          // are set.
          if ((origin != null) && (normX != null) && (normY != null))
          {
              buttonCreate.Enabled = true;
          }
          else
          {
              buttonCreate.Enabled = false;
          }
      }//end method definition

      //------------------------------------------------------- buttonXaxis_click --
      private void buttonXaxis_Click(object sender, System.EventArgs e)
      {
          // Picking again discards the previous X direction, even if the new pick then fails.
          normX = null;
          if (selXdir != null)
              m_XselSet.Remove(selXdir);
          selXdir = null;
          buttonXaxis.ImageIndex = 0;
          buttonCreate.Enabled = false;
          // we need to temporarily release dialog, and bring main Inventor Window to the top
          SetForegroundWindow(globals.g_inventorApplication.MainFrameHWND);
          // select a normal vector
          // if it is a planar face, than get the normal from GetNormal with parameter (0,0)
          object selectResult2;

          // A WorkPlane result gives its normal directly; if the result is a Face, the evaluator
          // branch below is used.
          selectResult2 = globals.g_inventorApplication.CommandManager.Pick(
              SelectionFilterEnum.kWorkPlaneFilter,
              "Pick planar object to define X direction (normal)");

          if (!(selectResult2 == null))
          {
              bool done = false;
              try
              {
                  Inventor.WorkPlane wPlane = (Inventor.WorkPlane)selectResult2;
                  normX = wPlane.Plane.Normal;
                  done = true;
              }
              catch
              {
              }

              if (!done)
              {   // handle by face
                  Inventor.Face face;
                  try
                  {
                      face = (Inventor.Face)selectResult2;
                      // The normal is evaluated at face parameter (0, 0). On a planar face the
                      // normal is the same everywhere, so this single sample gives the direction.
                      param[0] = 0;
                      param[1] = 0;
                      face.Evaluator.GetNormal(ref param, ref normal);
                      normX = globals.g_inventorApplication.TransientGeometry.CreateUnitVector(normal[0], normal[1], normal[2]);
                      done = true;
                  }
                  catch
                  {
                      done = false;
                  }
              }
              if (!done)
              {
                  System.Windows.Forms.MessageBox.Show("could not obtain normal vector from selection");
              }
              else
              {
                  // with the normals set check that if they are perpendicular to each other
                  if (normY != null)
                  {
                      // Example: normY (0,1,0) and normX (1,0,0) give 0 and pass. normX
                      // (0.7071,0.7071,0) gives 0.7071 > 0.001, so normX is reset to null, nothing
                      // is highlighted, Create stays disabled, and no message is shown.
                      double dotThem = normY.DotProduct(normX);
                      if (Math.Abs(dotThem) > 0.001)
                      {
                          normX = null;
                      }
                  }
                  if (normX != null)
                  {
                      // The X selection is highlighted in the red set, separate from the origin
                      // and Y selections.
                      selXdir = selectResult2;
                      m_XselSet.AddItem(selectResult2);
                      buttonXaxis.ImageIndex = 1;
                  }
              } //end not done
          }//end selection OK

          // Now we check to see if we can make the create button enabled
          if ((origin != null) && (normX != null) && (normY != null))
          {
              buttonCreate.Enabled = true;
          }
          else
          {
              buttonCreate.Enabled = false;
          }
      }//end method definition

      //------------------------------------------------------- buttonYaxis_click --
      private void buttonYaxis_Click(object sender, System.EventArgs e)
      {
          // Mirrors the X handler, with the roles of normX and normY swapped.
          normY = null;
          // The Y selection lives in the green set m_selSet, shared with the origin, so it is
          // removed from that set.
          if (selYdir != null)
              m_selSet.Remove(selYdir);
          selYdir = null;
          buttonYaxis.ImageIndex = 0;
          buttonCreate.Enabled = false;
          // we need to temporarily release dialog, and bring main Inventor Window to the top
          SetForegroundWindow(globals.g_inventorApplication.MainFrameHWND);

          // select a normal vector
          object selectResult3;

          selectResult3 = globals.g_inventorApplication.CommandManager.Pick(
              SelectionFilterEnum.kWorkPlaneFilter,
              "Pick planar object to define Y direction (normal)");

          if (!(selectResult3 == null))
          {
              bool done = false;
              try
              {
                  Inventor.WorkPlane wPlane = (Inventor.WorkPlane)selectResult3;
                  normY = wPlane.Plane.Normal;
                  done = true;
              }
              catch
              {
              }
              if (!done)
              {   // handle by face
                  Inventor.Face face;
                  try
                  {
                      face = (Inventor.Face)selectResult3;
                      param[0] = 0;
                      param[1] = 0;
                      face.Evaluator.GetNormal(ref param, ref normal);
                      normY = globals.g_inventorApplication.TransientGeometry.CreateUnitVector(normal[0], normal[1], normal[2]);
                      done = true;
                  }
                  catch
                  {
                      done = false;
                  }
              }
              if (!done)
              {
                  System.Windows.Forms.MessageBox.Show("could not obtain normal vector from selection");
              }
              else
              {
                  // with the normals set check that they are perpendicular to each other
                  if (normX != null)
                  {
                      // Uses the same 0.001 tolerance, checked against an X direction picked
                      // earlier; a Y pick made first is checked later by the X handler instead.
                      double dotThem = normX.DotProduct(normY);
                      if (Math.Abs(dotThem) > 0.001)
                      {
                          normY = null;
                      }
                  }
                  if (normY != null)
                  {
                      selYdir = selectResult3;
                      // Highlighted green, alongside the origin selection.
                      m_selSet.AddItem(selectResult3);
                      buttonYaxis.ImageIndex = 1;
                  }
              } //end not done
          }//end selection OK

          // Now we check to see if we can make the create button enabled
          if ((origin != null) && (normX != null) && (normY != null))
          {
              buttonCreate.Enabled = true;
          }
          else
          {
              buttonCreate.Enabled = false;
          }

      }//end method definition

        //------------------------------------------------------- AddInsertionObjectAttribute --
        private void AddInsertionObjectAttribute(UserCoordinateSystem myUCS, int incIndex)
        {
            // This method adds a marker attribute to the user coordinate system.
            //Get the attribute sets associated with the UCS
            AttributeSets ucsAttrSets = myUCS.AttributeSets;

            // The same set name that CleanupAttributes purges, so markers from one session are
            // removed when the next dialog opens.
            string attrSetName = "LORVARA";

            Inventor.AttributeSet mySet;
            mySet = ucsAttrSets.Add(attrSetName, false);
            string fName;
            // incIndex is the UCS count after the Add. The first UCS gets "UCSInsertionObject";
            // with three UCSs the name is "UCSInsertionObject3".
            if (incIndex == 1)
                fName = "UCSInsertionObject";
            else
                fName = "UCSInsertionObject" + Convert.ToString(incIndex);
            {
                int fValue = 0;
                // The integer value is always 0; the attribute name carries the count.
                mySet.Add(fName, ValueTypeEnum.kIntegerType, fValue);
            }
        }//end method definition

        //------------------------------------------------------- CleanupAttributes --
        private static void CleanupAttributes()
        {
            // Static so the constructor can call it before any controls exist; it acts on whatever
            // document is active.
            AttributeManager aMan = globals.g_inventorApplication.ActiveDocument.AttributeManager;
            object optionArray;
            // Removes every attribute set named "LORVARA" from the document, including those that
            // AddInsertionObjectAttribute attached to earlier UCSs.
            aMan.PurgeAttributeSets( "LORVARA", false, out optionArray);
        }//end method defintion

      //------------------------------------------------------- buttonCreate_click --
      private void buttonCreate_Click(object sender, System.EventArgs e)
      {
          // Requires the active document to be an assembly; the cast throws otherwise.
          Inventor.AssemblyDocument asmDoc = (Inventor.AssemblyDocument)globals.g_inventorApplication.ActiveDocument;
          Inventor.AssemblyComponentDefinition asmDef = asmDoc.ComponentDefinition;
          Inventor.TransientGeometry tg;
          tg = globals.g_inventorApplication.TransientGeometry;

          Inventor.Matrix matFromPartComp;
          matFromPartComp = tg.CreateMatrix();

          Inventor.UnitVector normXcrossY;
          // Z completes the frame from the two picked normals. For example, X (1,0,0) and Y
          // (0,1,0) give Z (0,0,1).
          normXcrossY = normX.CrossProduct(normY);

          Inventor.Matrix locMatrix;
          locMatrix = tg.CreateMatrix();
          Inventor.Vector Xvector;
          Inventor.Vector Yvector;
          Inventor.Vector Zvector;
          // SetCoordinateSystem takes Vector arguments, so the unit vectors are rebuilt component
          // by component.
          Xvector = tg.CreateVector(normX.X, normX.Y, normX.Z);
          Yvector = tg.CreateVector(normY.X, normY.Y, normY.Z);
          Zvector = tg.CreateVector(normXcrossY.X, normXcrossY.Y, normXcrossY.Z);
          locMatrix.SetCoordinateSystem(origin, Xvector, Yvector, Zvector);
          // A new matrix from CreateMatrix is the identity, so transforming it by locMatrix leaves
          // it holding the same frame: origin as the translation and X, Y, Z as the axes.
          matFromPartComp.TransformBy(locMatrix);

          Inventor.UserCoordinateSystemDefinition ucsDef;
          // The definition carries the placement matrix; Add then creates the UCS in the assembly
          // with that transformation.
          ucsDef = asmDef.UserCoordinateSystems.CreateDefinition();
          ucsDef.Transformation = matFromPartComp;

          Inventor.UserCoordinateSystem newUCS;
          newUCS = asmDef.UserCoordinateSystems.Add(ucsDef);

          // ---- This line adds a marker attribute to the new UCS.
          AddInsertionObjectAttribute(newUCS, asmDef.UserCoordinateSystems.Count);

          // Deletes the highlight sets before Close. FormClosing checks for null and skips them
          // afterwards.
          if (m_selSet != null)
              m_selSet.Delete();
          // Nulling each set after deleting it lets FormClosing, which Close triggers, skip the
          // sets instead of deleting them twice.
          m_selSet = null;
          if (m_XselSet != null)
              m_XselSet.Delete();
          m_XselSet = null;
          // Raises FormClosing, which also stops Inventor's active command.
          Close();
      }//end method definition

        //------------------------------------------------------- Form_EZUCS_FormClosing --
        private void Form_EZUCS_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_selSet != null)
                m_selSet.Delete();
            m_selSet = null;
            if (m_XselSet != null)
                m_XselSet.Delete();
            m_XselSet = null;
            // Ends whatever command Inventor has active when the dialog closes.
            globals.g_inventorApplication.CommandManager.StopActiveCommand();
        }//end method definition

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imageListSel, so disposing it releases the image list.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_EZUCS));
            this.buttonOrigin = new System.Windows.Forms.Button();
            this.imageListSel = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.buttonXaxis = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonYaxis = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOrigin
            // 
            this.buttonOrigin.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOrigin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonOrigin.ImageIndex = 0;
            this.buttonOrigin.ImageList = this.imageListSel;
            this.buttonOrigin.Location = new System.Drawing.Point(12, 15);
            this.buttonOrigin.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOrigin.MaximumSize = new System.Drawing.Size(40, 37);
            this.buttonOrigin.Name = "buttonOrigin";
            this.buttonOrigin.Size = new System.Drawing.Size(40, 37);
            this.buttonOrigin.TabIndex = 0;
            this.buttonOrigin.UseVisualStyleBackColor = false;
            this.buttonOrigin.Click += new System.EventHandler(this.buttonOrigin_Click);
            // 
            // imageListSel
            // 
            this.imageListSel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSel.ImageStream")));
            this.imageListSel.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSel.Images.SetKeyName(0, "ButtonSelectPending.png");
            this.imageListSel.Images.SetKeyName(1, "ButtonSelectDone.png");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(73, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Origin";
            // 
            // buttonXaxis
            // 
            this.buttonXaxis.ImageIndex = 0;
            this.buttonXaxis.ImageList = this.imageListSel;
            this.buttonXaxis.Location = new System.Drawing.Point(12, 70);
            this.buttonXaxis.Margin = new System.Windows.Forms.Padding(4);
            this.buttonXaxis.MaximumSize = new System.Drawing.Size(40, 37);
            this.buttonXaxis.Name = "buttonXaxis";
            this.buttonXaxis.Size = new System.Drawing.Size(40, 37);
            this.buttonXaxis.TabIndex = 1;
            this.buttonXaxis.UseVisualStyleBackColor = false;
            this.buttonXaxis.Click += new System.EventHandler(this.buttonXaxis_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(73, 81);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "X-Axis";
            // 
            // buttonYaxis
            // 
            this.buttonYaxis.ImageIndex = 0;
            this.buttonYaxis.ImageList = this.imageListSel;
            this.buttonYaxis.Location = new System.Drawing.Point(12, 126);
            this.buttonYaxis.Margin = new System.Windows.Forms.Padding(4);
            this.buttonYaxis.MaximumSize = new System.Drawing.Size(40, 37);
            this.buttonYaxis.Name = "buttonYaxis";
            this.buttonYaxis.Size = new System.Drawing.Size(40, 37);
            this.buttonYaxis.TabIndex = 2;
            this.buttonYaxis.UseVisualStyleBackColor = false;
            this.buttonYaxis.Click += new System.EventHandler(this.buttonYaxis_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(73, 135);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Y-Axis";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(129, 184);
            this.buttonCreate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(94, 45);
            this.buttonCreate.TabIndex = 6;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // Form_EZUCS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(245, 242);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonYaxis);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonXaxis);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOrigin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_EZUCS";
            this.Text = "EZ UCS";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_EZUCS_FormClosing);
            this.Load += new System.EventHandler(this.Form_EZUCS_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

    }
}
