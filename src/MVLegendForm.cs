/*
 * Edits the chart legend: two global flags (legend visible and frame drawn) and one legend entry
 * (active, text, position) per function or per dataset. The constructor copies the caller's lists
 * into local working copies and fills one combo box per list. Picking an item in one combo box
 * clears the other and loads that item's entry into the fields, and "setzen" writes the fields
 * back into the selected local copy. OK moves the local copies and both flags into the caller's
 * objects, while Cancel drops the copies and leaves the caller's data as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MVs2
{
	public class MVLegendForm : Form
	{
		/// <summary>
		/// Working copies made with getCopy. Each list is filled in the same loop as its combo box,
		/// so a combo index is also a list index.
		/// </summary>
		private List<MVFctDefinition> localDlgFctList;
		private List<MVDatasetDefinition> localDlgDsList;
		/// <summary>
		/// The caller's lists. They are only written in buttonOk_Click, and their contents are
		/// replaced there by the local copies.
		/// </summary>
		private List<MVFctDefinition> pOrgFctList;
		private List<MVDatasetDefinition> pOrgDsList;
		MVSettings pOrgSettings;
		/// <summary>
		/// Set by either flag check box and by a successful "setzen". Decides whether OK reports
		/// DialogResult.OK.
		/// </summary>
		bool dialogDataChanged;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonSet;
		private System.Windows.Forms.ComboBox comboBoxDataset;
		private System.Windows.Forms.ComboBox comboBoxFct;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Label labelDataset;
		private System.Windows.Forms.Label labelOr;
		private System.Windows.Forms.Label labelFct;
		private System.Windows.Forms.Label labelActive;
		private System.Windows.Forms.TextBox textBoxText;
		private System.Windows.Forms.CheckBox checkBoxActive;
		private System.Windows.Forms.TextBox textBoxPosition;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.Label labelVisible;
		private System.Windows.Forms.CheckBox checkBoxLegendVisible;
		private System.Windows.Forms.Label labelFrame;
		private System.Windows.Forms.CheckBox checkBoxFrame;
		private System.Windows.Forms.GroupBox groupBox1;

		#region constructor
		public MVLegendForm(object sender, List<MVFctDefinition> pOFL, List<MVDatasetDefinition> pODL, MVSettings pS)
		{
			InitializeComponent();

			this.Icon = new System.Drawing.Icon(this.GetType(), "MVs2_Icon17.ico");

			this.pOrgFctList = pOFL;
			this.pOrgDsList = pODL;
			this.pOrgSettings = pS;
			localDlgFctList = new List<MVFctDefinition>();
			localDlgDsList = new List<MVDatasetDefinition>();

			if (pOrgFctList != null)
			{
				foreach (var fd in pOrgFctList)
				{
					localDlgFctList.Add(fd.getCopy());
					this.comboBoxFct.Items.Add(fd.name);
				}
			}
			if (pOrgDsList != null)
			{
				foreach (var fd in pOrgDsList)
				{
					localDlgDsList.Add(fd.getCopy());
					this.comboBoxDataset.Items.Add(fd.name);
				}
			}

			// Setting SelectedIndex raises the combo box's handler, which loads the first
			// function's entry into the fields. Datasets are only preselected when there are no
			// functions.
			if (this.comboBoxFct.Items.Count > 0)
			{
				comboBoxFct.SelectedIndex = 0;
			}
			else if (this.comboBoxDataset.Items.Count > 0)
			{
				this.comboBoxDataset.SelectedIndex = 0;
			}
			checkBoxLegendVisible.Checked = pOrgSettings.legendVisible;
			checkBoxFrame.Checked = pOrgSettings.legendFrameDraw;
			// Cleared after the check boxes are filled, whose handlers mark the dialog as changed.
			dialogDataChanged = false;
		}
		#endregion

		#region private methodes
		/// <summary>
		/// prompts all items from the dialog and stores the values into the MVLegend object
		/// </summary>
		/// <param name="rc_Str">error message, empty if all fields could be read</param>
		/// <returns></returns>
		private MVLegendData getDataItem(out string rc_Str)
		{
			// Reads the fields even when parsing fails, so callers must test rc_Str before using
			// the result. The header text is put in front only when at least one field failed.
			MVLegendData li = new MVLegendData();
			double v;
			string localwarningStr = "Es konnten nicht alle Felder fehlerfrei eingelesen werden:\n\n";

			rc_Str = string.Empty;

			li.active = checkBoxActive.Checked;
			li.text = textBoxText.Text.Trim();

			// position           
			if (!MVExpression.getDoubleFromString(textBoxPosition.Text, out v))
			{
				rc_Str += "\t- Position\r\n";
			}
			// The cast truncates toward zero: "12.7" becomes 12 and "-3.9" becomes -3.
			li.position = (int)v;

			// warning
			if (rc_Str.Length > 0)
			{
				rc_Str = localwarningStr + rc_Str;
			}

			return li;
		}
		/// <summary>
		/// fill data into the data item text boxes
		/// </summary>
		/// <param name="mvLegend">source (copies the settings!)</param>
		private void fillData(MVLegendData mvLegend)
		{
			checkBoxActive.Checked = mvLegend.active;
			textBoxText.Text = mvLegend.text;
			textBoxPosition.Text = mvLegend.position.ToString();
		}
		/// <summary>
		/// Returns true every time, since no rule across fields is checked. buttonSet_Click calls
		/// it after parsing.
		/// </summary>
		private bool validationCheck(out string rc_Str)
		{
			// nothing to check
			rc_Str = string.Empty;

			return rc_Str.Length == 0;
		}
		#endregion

		#region events
		private void checkBoxLegendVisible_CheckedChanged(object sender, EventArgs e)
		{
			dialogDataChanged = true;
		}
		private void checkBoxFrame_CheckedChanged(object sender, EventArgs e)
		{
			dialogDataChanged = true;
		}

		private void comboBoxFct_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Clearing this box from the dataset handler raises this event with -1. Returning
				// here keeps it from clearing the dataset selection in turn.
				if (comboBoxFct.SelectedIndex == -1)
				{
					return;
				}
				comboBoxDataset.SelectedIndex = -1;
				if (comboBoxFct.Text.Length == 0)
				{   // No function selected, so nothing to do
					return;
				}

				// Works on the local copy, so nothing reaches the caller until OK.
				MVFctDefinition fct = localDlgFctList[comboBoxFct.SelectedIndex];
				fillData(fct.mvLegend);

			}
			catch (Exception e1)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + e1.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}
		private void comboBoxDs_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The -1 check stops the two handlers from clearing each other when one of them
				// sets the other box to -1.
				if (comboBoxDataset.SelectedIndex == -1)
				{
					return;
				}
				comboBoxFct.SelectedIndex = -1;
				if (comboBoxDataset.Text.Length == 0)
				{   // No dataset selected, so nothing to do
					return;
				}

				MVDatasetDefinition ds = localDlgDsList[comboBoxDataset.SelectedIndex];
				fillData(ds.mvLegend);

			}
			catch (Exception e1)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + e1.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}
		/// <summary>
		/// Parses first, then validates, then stores the entry in whichever list has the only
		/// selection.
		/// </summary>
		private void buttonSet_Click(object sender, EventArgs e)
		{
			try
			{
				string rc_Str;

				// update
				MVLegendData li = getDataItem(out rc_Str);
				if (rc_Str.Length > 0)
				{
					MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!\r\n\r\n" + rc_Str, "Fehler");
					return;
				}

				if (!validationCheck(out rc_Str))
				{
					MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!");
					return;
				}

				// The two handlers normally leave at most one box selected. If neither is
				// selected, the user is asked to pick one first.
				if (comboBoxDataset.SelectedIndex == -1 && comboBoxFct.SelectedIndex > -1)
				{
					// set current line item
					localDlgFctList[comboBoxFct.SelectedIndex].mvLegend = li;
					dialogDataChanged = true;
				}
				else if (comboBoxFct.SelectedIndex == -1 && comboBoxDataset.SelectedIndex > -1)
				{
					// set current line item
					localDlgDsList[comboBoxDataset.SelectedIndex].mvLegend = li;
					dialogDataChanged = true;
				}
				else
				{
					MessageBox.Show("Wählen Sie zuerst eine Funktion oder Datenreihe aus!");
				}
			}
			catch (Exception e1)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + e1.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}
		/// <summary>
		/// Only the working copies are discarded. DialogResult is not set here, so the caller does
		/// not get OK.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				localDlgFctList.Clear();
				localDlgDsList.Clear();
				Close();
			}
			catch (Exception e1)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + e1.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}
		private void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				pOrgSettings.legendVisible = checkBoxLegendVisible.Checked;
				pOrgSettings.legendFrameDraw = checkBoxFrame.Checked;
				// Clearing and refilling keeps the caller's list instances, so any other holder of
				// these references sees the new contents. A null list had no entries to copy.
				pOrgFctList?.Clear();
				foreach (var fd in localDlgFctList)
				{
					pOrgFctList.Add(fd);
				}
				pOrgDsList?.Clear();
				foreach (var fd in localDlgDsList)
				{
					pOrgDsList.Add(fd);
				}
				// The same entry objects now sit in the caller's lists, so the local lists are
				// just emptied.
				localDlgFctList.Clear();
				localDlgDsList.Clear();
				// If nothing changed, the dialog closes without reporting OK, and the caller can
				// skip redrawing.
				if (dialogDataChanged)
				{
					this.DialogResult = DialogResult.OK;
				}
				Close();
			}
			catch (Exception e1)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + e1.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so F1 and Escape reach this handler even while
		/// a child control has focus. The Escape path passes null EventArgs, which
		/// buttonCancel_Click does not use.
		/// </summary>
		private void MVLegendForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Legende");
			}
			else if (e.KeyCode == Keys.Escape)
			{
				buttonCancel_Click(sender, null);
			}
		}
		#endregion

		#region designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Equal minimum and maximum sizes fix the window size. The tab order
		/// runs from the global flags through the two combo boxes to the entry fields and the
		/// buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonSet = new System.Windows.Forms.Button();
			this.comboBoxDataset = new System.Windows.Forms.ComboBox();
			this.comboBoxFct = new System.Windows.Forms.ComboBox();
			this.labelText = new System.Windows.Forms.Label();
			this.labelDataset = new System.Windows.Forms.Label();
			this.labelOr = new System.Windows.Forms.Label();
			this.labelFct = new System.Windows.Forms.Label();
			this.labelActive = new System.Windows.Forms.Label();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.checkBoxActive = new System.Windows.Forms.CheckBox();
			this.textBoxPosition = new System.Windows.Forms.TextBox();
			this.labelPosition = new System.Windows.Forms.Label();
			this.labelVisible = new System.Windows.Forms.Label();
			this.checkBoxLegendVisible = new System.Windows.Forms.CheckBox();
			this.labelFrame = new System.Windows.Forms.Label();
			this.checkBoxFrame = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(298, 343);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(160, 23);
			this.buttonOk.TabIndex = 11;
			this.buttonOk.Text = "ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(67, 343);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(160, 23);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonSet
			// 
			this.buttonSet.Location = new System.Drawing.Point(396, 109);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(75, 56);
			this.buttonSet.TabIndex = 9;
			this.buttonSet.Text = "setzen";
			this.buttonSet.UseVisualStyleBackColor = true;
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// comboBoxDataset
			// 
			this.comboBoxDataset.FormattingEnabled = true;
			this.comboBoxDataset.Location = new System.Drawing.Point(151, 144);
			this.comboBoxDataset.MaxLength = 48;
			this.comboBoxDataset.Name = "comboBoxDataset";
			this.comboBoxDataset.Size = new System.Drawing.Size(198, 21);
			this.comboBoxDataset.TabIndex = 4;
			this.comboBoxDataset.SelectedIndexChanged += new System.EventHandler(this.comboBoxDs_SelectedIndexChanged);
			// 
			// comboBoxFct
			// 
			this.comboBoxFct.FormattingEnabled = true;
			this.comboBoxFct.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.comboBoxFct.Location = new System.Drawing.Point(151, 106);
			this.comboBoxFct.MaxLength = 48;
			this.comboBoxFct.Name = "comboBoxFct";
			this.comboBoxFct.Size = new System.Drawing.Size(198, 21);
			this.comboBoxFct.TabIndex = 3;
			this.comboBoxFct.SelectedIndexChanged += new System.EventHandler(this.comboBoxFct_SelectedIndexChanged);
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new System.Drawing.Point(9, 58);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(31, 13);
			this.labelText.TabIndex = 20;
			this.labelText.Text = "Text:";
			// 
			// labelDataset
			// 
			this.labelDataset.AutoSize = true;
			this.labelDataset.Location = new System.Drawing.Point(58, 147);
			this.labelDataset.Name = "labelDataset";
			this.labelDataset.Size = new System.Drawing.Size(62, 13);
			this.labelDataset.TabIndex = 18;
			this.labelDataset.Text = "Datenreihe:";
			// 
			// labelOr
			// 
			this.labelOr.AutoSize = true;
			this.labelOr.Location = new System.Drawing.Point(117, 129);
			this.labelOr.Name = "labelOr";
			this.labelOr.Size = new System.Drawing.Size(28, 13);
			this.labelOr.TabIndex = 17;
			this.labelOr.Text = "oder";
			// 
			// labelFct
			// 
			this.labelFct.AutoSize = true;
			this.labelFct.Location = new System.Drawing.Point(58, 109);
			this.labelFct.Name = "labelFct";
			this.labelFct.Size = new System.Drawing.Size(51, 13);
			this.labelFct.TabIndex = 16;
			this.labelFct.Text = "Funktion:";
			// 
			// labelActive
			// 
			this.labelActive.AutoSize = true;
			this.labelActive.Location = new System.Drawing.Point(9, 28);
			this.labelActive.Name = "labelActive";
			this.labelActive.Size = new System.Drawing.Size(33, 13);
			this.labelActive.TabIndex = 19;
			this.labelActive.Text = "aktiv:";
			// 
			// textBoxText
			// 
			this.textBoxText.Location = new System.Drawing.Point(102, 55);
			this.textBoxText.MaxLength = 32;
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.Size = new System.Drawing.Size(121, 20);
			this.textBoxText.TabIndex = 7;
			// 
			// checkBoxActive
			// 
			this.checkBoxActive.AutoSize = true;
			this.checkBoxActive.Location = new System.Drawing.Point(102, 28);
			this.checkBoxActive.Name = "checkBoxActive";
			this.checkBoxActive.Size = new System.Drawing.Size(15, 14);
			this.checkBoxActive.TabIndex = 6;
			this.checkBoxActive.UseVisualStyleBackColor = true;
			// 
			// textBoxPosition
			// 
			this.textBoxPosition.Location = new System.Drawing.Point(102, 85);
			this.textBoxPosition.MaxLength = 3;
			this.textBoxPosition.Name = "textBoxPosition";
			this.textBoxPosition.Size = new System.Drawing.Size(58, 20);
			this.textBoxPosition.TabIndex = 8;
			// 
			// labelPosition
			// 
			this.labelPosition.AutoSize = true;
			this.labelPosition.Location = new System.Drawing.Point(9, 88);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Size = new System.Drawing.Size(47, 13);
			this.labelPosition.TabIndex = 34;
			this.labelPosition.Text = "Position:";
			// 
			// labelVisible
			// 
			this.labelVisible.AutoSize = true;
			this.labelVisible.Location = new System.Drawing.Point(58, 32);
			this.labelVisible.Name = "labelVisible";
			this.labelVisible.Size = new System.Drawing.Size(92, 13);
			this.labelVisible.TabIndex = 35;
			this.labelVisible.Text = "Legende sichtbar:";
			// 
			// checkBoxLegendVisible
			// 
			this.checkBoxLegendVisible.AutoSize = true;
			this.checkBoxLegendVisible.Location = new System.Drawing.Point(151, 32);
			this.checkBoxLegendVisible.Name = "checkBoxLegendVisible";
			this.checkBoxLegendVisible.Size = new System.Drawing.Size(15, 14);
			this.checkBoxLegendVisible.TabIndex = 1;
			this.checkBoxLegendVisible.UseVisualStyleBackColor = true;
			this.checkBoxLegendVisible.CheckedChanged += new System.EventHandler(this.checkBoxLegendVisible_CheckedChanged);
			// 
			// labelFrame
			// 
			this.labelFrame.AutoSize = true;
			this.labelFrame.Location = new System.Drawing.Point(58, 62);
			this.labelFrame.Name = "labelFrame";
			this.labelFrame.Size = new System.Drawing.Size(50, 13);
			this.labelFrame.TabIndex = 36;
			this.labelFrame.Text = "Rahmen:";
			// 
			// checkBoxFrame
			// 
			this.checkBoxFrame.AutoSize = true;
			this.checkBoxFrame.Location = new System.Drawing.Point(151, 62);
			this.checkBoxFrame.Name = "checkBoxFrame";
			this.checkBoxFrame.Size = new System.Drawing.Size(15, 14);
			this.checkBoxFrame.TabIndex = 2;
			this.checkBoxFrame.UseVisualStyleBackColor = true;
			this.checkBoxFrame.CheckedChanged += new System.EventHandler(this.checkBoxFrame_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxText);
			this.groupBox1.Controls.Add(this.labelActive);
			this.groupBox1.Controls.Add(this.labelText);
			this.groupBox1.Controls.Add(this.checkBoxActive);
			this.groupBox1.Controls.Add(this.labelPosition);
			this.groupBox1.Controls.Add(this.textBoxPosition);
			this.groupBox1.Location = new System.Drawing.Point(51, 191);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(298, 127);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Legendeneintrag";
			// 
			// MVLegendForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(529, 394);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkBoxFrame);
			this.Controls.Add(this.labelFrame);
			this.Controls.Add(this.checkBoxLegendVisible);
			this.Controls.Add(this.labelVisible);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSet);
			this.Controls.Add(this.comboBoxDataset);
			this.Controls.Add(this.comboBoxFct);
			this.Controls.Add(this.labelDataset);
			this.Controls.Add(this.labelOr);
			this.Controls.Add(this.labelFct);
			this.KeyPreview = true;
			this.MaximumSize = new System.Drawing.Size(545, 433);
			this.MinimumSize = new System.Drawing.Size(545, 433);
			this.Name = "MVLegendForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Legende";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MVLegendForm_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
