/*
 * Provides a dialog that adds or edits a named numeric constant in a list owned by the caller. The
 * constructor pre-fills the fields from an entry whose name matches exactly. On ok, the input is
 * parsed by getDataItem and then checked by validationCheck. Only then is the caller's list
 * changed in place, and DialogResult becomes OK. Enter in the name box moves to the value box,
 * Enter in the value box submits, Escape cancels and F1 opens help.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MVs2
{
	public class MVAddConstForm : Form
	{
		private MVModel pOrgModel = null;

		private List<MVConstDefinition> pOrgConstList = null;

		private IContainer components = null;

		private Label labelName;

		private Label labelValue;

		private TextBox textBoxName;

		private TextBox textBoxValue;

		private Button buttonCancel;

		private Button buttonOk;

		public MVAddConstForm(object sender, MVModel pOM, List<MVConstDefinition> pOCL, string selectedName)
		{
			InitializeComponent();
			Icon = new Icon(GetType(), "MVs2_Icon17.ico");
			pOrgModel = pOM;
			pOrgConstList = pOCL;
			// selectedName must not be null; an empty string opens the dialog blank. This lookup
			// is case-sensitive, unlike the case-insensitive match in buttonOk_Click.
			if (selectedName.Length > 0)
			{
				foreach (MVConstDefinition item in pOrgConstList)
				{
					if (string.Compare(item.name, selectedName) == 0)
					{
						fillData(item);
						break;
					}
				}
			}
		}

		private void fillData(MVConstDefinition mvConstDef)
		{
			textBoxName.Text = mvConstDef.name;
			textBoxValue.Text = MVExpression.getValueString(mvConstDef.d_value, null);
		}

		/// <summary>
		/// Returns the definition even when parsing fails. rc_Str is empty on success; otherwise it
		/// holds the warning header plus one line per unreadable field, so callers must test it
		/// before using the result.
		/// </summary>
		private MVConstDefinition getDataItem(out string rc_Str)
		{
			MVConstDefinition constDef = new MVConstDefinition();
			string warningStr = "Es konnten nicht alle Felder fehlerfrei eingelesen werden:\n\n";
			rc_Str = string.Empty;
			constDef.name = MVExpression.getPreparedNameString(textBoxName.Text);
			if (!MVExpression.getDoubleFromString(textBoxValue.Text, out constDef.d_value))
			{
				rc_Str += "\t- Wert nicht lesbar\r\n";
			}
			if (rc_Str.Length > 0)
			{
				rc_Str = warningStr + rc_Str;
			}
			return constDef;
		}

		/// <summary>
		/// An invalid name shows an error and returns false. If the name clashes with the
		/// functions, the user decides: Yes returns true, while No or Cancel return false.
		/// Otherwise the result is true only if rc_Str came back empty.
		/// </summary>
		private bool validationCheck(MVConstDefinition mvConstDef, out string rc_Str)
		{
			rc_Str = string.Empty;
			MVExpression.isValidName(mvConstDef.name, ref rc_Str);
			if (rc_Str.Length > 0)
			{
				MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!\r\n\r\n" + rc_Str, "Fehler");
			}
			else if (!pOrgModel.checkConstantInFcts(mvConstDef.name, out rc_Str))
			{
				return MessageBox.Show(rc_Str + "\r\nSoll die Konstante dennoch so unter dem Namen [" + mvConstDef.name + "] übernommen werden? Die betroffenen Funktionen würden dann nicht gezeichnet!\r\n", "Hinweis!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
			}
			return rc_Str.Length == 0;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			MVConstDefinition constDef = null;
			MVConstDefinition foundConstDef = null;
			try
			{
				constDef = getDataItem(out string rc_Str);
				if (rc_Str.Length > 0)
				{
					MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!\r\n\n" + rc_Str, "Error");
				}
				else if (validationCheck(constDef, out rc_Str))
				{
					// Matching ignores case, so entering "PI" when "pi" exists updates that
					// existing object rather than adding a second entry.
					foundConstDef = pOrgConstList.Find((MVConstDefinition x) => string.Compare(x.name.ToLower(), constDef.name.ToLower()) == 0);
					if (foundConstDef != null)
					{
						constDef.copyTo(foundConstDef);
					}
					else
					{
						pOrgConstList.Add(constDef);
					}
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch
			{
				// Any exception from parsing, validation or the list update ends here, and the
				// dialog stays open.
				MessageBox.Show("Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden!", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		private void MVAddConstForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Konstanten");
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Reached because KeyPreview lets the form see keys before the focused control
				// does.
				buttonCancel_Click(sender, null);
			}
		}

		private void textBoxName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
			{
				// Keeps the Enter key from being passed on to the text box.
				e.SuppressKeyPress = true;
				textBoxValue.Focus();
			}
		}

		private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
			{
				buttonOk_Click(sender, null);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.labelValue = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(43, 40);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name:";
			this.labelValue.AutoSize = true;
			this.labelValue.Location = new System.Drawing.Point(43, 74);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(33, 13);
			this.labelValue.TabIndex = 1;
			this.labelValue.Text = "Wert:";
			this.textBoxName.Location = new System.Drawing.Point(100, 37);
			this.textBoxName.MaxLength = 16;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(100, 20);
			this.textBoxName.TabIndex = 2;
			this.textBoxName.KeyDown += new KeyEventHandler(textBoxName_KeyDown);

			this.textBoxValue.Location = new System.Drawing.Point(100, 71);
			this.textBoxValue.MaxLength = 16;
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(100, 20);
			this.textBoxValue.TabIndex = 3;
			this.textBoxValue.KeyDown += new KeyEventHandler(textBoxValue_KeyDown);

			this.buttonCancel.Location = new System.Drawing.Point(33, 116);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(buttonCancel_Click);

			this.buttonOk.Location = new System.Drawing.Point(146, 116);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 5;
			this.buttonOk.Text = "ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new EventHandler(buttonOk_Click);

			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(270, 177);
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.textBoxValue);
			base.Controls.Add(this.textBoxName);
			base.Controls.Add(this.labelValue);
			base.Controls.Add(this.labelName);
			base.KeyPreview = true;
			base.MaximumSize = new System.Drawing.Size(286, 216);
			base.MinimumSize = new System.Drawing.Size(286, 216);
			base.Name = "MVAddConstForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Konstanten definieren";
			base.KeyDown += new KeyEventHandler(MVAddConstForm_KeyDown);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}

}
