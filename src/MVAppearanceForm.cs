/*
 * Lets the user change the pen of one function or one dataset at a time: its color, dash style,
 * curve type and width. The constructor puts each entry's getCopy result into a local list and its
 * name into a selector combo box, in the same order, so a combo index also indexes the local list.
 * Choosing an entry in one selector clears the other one, then refills the color, style and curve
 * lists and selects the values that match the entry's pen. "setzen" validates the inputs and
 * writes them into the selected local pen. OK moves the local entries into the caller's lists, and
 * Cancel or Escape discards them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MVs2
{
	public class MVAppearanceForm : Form
	{
		/// <summary>
		/// Pairs the text shown in the style combo with the DashStyle it stands for; a combo index
		/// is used directly as an index into the array.
		/// </summary>
		private class MVComboStyle
		{
			public string name;
			public DashStyle style;

			public MVComboStyle(string v, DashStyle s)
			{
				this.name = v;
				this.style = s;
			}
		}
		/// <summary>
		/// Working entries the dialog edits; the caller's lists only receive them in
		/// buttonOk_Click.
		/// </summary>
		private List<MVFctDefinition> localDlgFctList;

		private List<MVDatasetDefinition> localDlgDsList;

		/// <summary>
		/// The caller's list; it is emptied and refilled in place on OK, so the caller's reference
		/// sees the result.
		/// </summary>
		private List<MVFctDefinition> pOrgFctList;

		private List<MVDatasetDefinition> pOrgDsList;

		/// <summary>
		/// Set only by a successful "setzen"; buttonOk_Click sets DialogResult.OK only when this is
		/// true.
		/// </summary>
		private bool dialogDataChanged;

		/// <summary>
		/// A pen's color is matched by exact string equality against these names, so a color not
		/// listed leaves nothing selected in the color combo.
		/// </summary>
		private string[] fctColors = new string[]
		{
			"Black",
			"Blue",
			"LightBlue",
			"Green",
			"LightGreen",
			"Red",
			"OrangeRed",
			"DarkGray"
		};

		private MVComboStyle[] fctStyle = new MVComboStyle[]
		{
			new MVComboStyle("solid", DashStyle.Solid),
			new MVComboStyle("dash", DashStyle.Dash),
			new MVComboStyle("dot", DashStyle.Dot)
		};

		/// <summary>
		/// The position of each name must equal the numeric MVPen.MVCurveStyle value, because
		/// indexes and enum values are cast into each other.
		/// </summary>
		private string[] fctCurve = new string[]
		{
			"linear",
			"stairs",
			"crosses",
			"circles"
		};

		private string[] dsColors = new string[]
		{
			"Black",
			"Blue",
			"LightBlue",
			"Green",
			"LightGreen",
			"Red",
			"OrangeRed",
			"DarkGray"
		};

		private MVComboStyle[] dsStyle = new MVComboStyle[]
		{
			new MVComboStyle("solid", DashStyle.Solid),
			new MVComboStyle("dash", DashStyle.Dash),
			new MVComboStyle("dot", DashStyle.Dot)
		};

		private string[] dsCurve = new string[]
		{
			"linear",
			"stairs",
			"crosses",
			"circles"
		};

		/// <summary>
		/// Inclusive bounds used by validationCheck, so 0 and 25 pass and 25.5 fails.
		/// </summary>
		private const float MIN_LINEWIDTH = 0f;

		private const float MAX_LINEWIDTH = 25f;

		private IContainer components = null;

		private Label labelFct;

		private Label labelOr;

		private Label labelDataset;

		private Label labelColor;

		private Label labelStyle;

		private Label labelCurve;

		private Label labelWidth;

		private ComboBox comboBoxFct;

		private ComboBox comboBoxColor;

		private ComboBox comboBoxStyle;

		private ComboBox comboBoxCurve;

		private TextBox textBoxWidth;

		private Button buttonSet;

		private Button buttonCancel;

		private Button buttonOk;

		private ComboBox comboBoxDataset;

		public MVAppearanceForm(object sender, List<MVFctDefinition> pOFL, List<MVDatasetDefinition> pODL)
		{
			this.InitializeComponent();
			this.Icon = new Icon(this.GetType(), "MVs2_Icon17.ico");
			this.localDlgFctList = new List<MVFctDefinition>();
			this.localDlgDsList = new List<MVDatasetDefinition>();
			this.pOrgFctList = pOFL;
			this.pOrgDsList = pODL;
			this.dialogDataChanged = false;
			// A null list is tolerated here and just leaves its selector empty.
			if (this.pOrgFctList != null)
			{
				foreach (MVFctDefinition fct in this.pOrgFctList)
				{
					this.localDlgFctList.Add(fct.getCopy());
					this.comboBoxFct.Items.Add(fct.name);
				}
			}
			if (this.pOrgDsList != null)
			{
				foreach (MVDatasetDefinition ds in this.pOrgDsList)
				{
					this.localDlgDsList.Add(ds.getCopy());
					this.comboBoxDataset.Items.Add(ds.name);
				}
			}
			// Setting SelectedIndex raises the selection handler, which fills the property
			// controls; datasets are preselected only when there are no functions.
			if (this.comboBoxFct.Items.Count > 0)
			{
				this.comboBoxFct.SelectedIndex = 0;
			}
			else
			{
				if (this.comboBoxDataset.Items.Count > 0)
				{
					this.comboBoxDataset.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Adds one message line per failed check so that all problems are shown together, and
		/// returns true only when no line was added.
		/// </summary>
		private bool validationCheck(out string rc_Str)
		{
			rc_Str = string.Empty;
			if (this.comboBoxColor.SelectedIndex < 0)
			{
				rc_Str += "\t- Keine gültige Farbe!\r\n";
			}
			if (this.comboBoxStyle.SelectedIndex < 0)
			{
				rc_Str += "\t- Kein gültiger Stil!\r\n";
			}
			if (this.comboBoxCurve.SelectedIndex < 0)
			{
				rc_Str += "\t- Kein gültiger Kurventyp!\r\n";
			}
			double d_val;
			if (!MVExpression.getDoubleFromString(this.textBoxWidth.Text, out d_val))
			{
				rc_Str += "\t- Formatfehler bei der Breite!\r\n";
			}
			float width = (float)d_val;
			if (width < MIN_LINEWIDTH || width > MAX_LINEWIDTH)
			{
				rc_Str = rc_Str + "\t- Breite nicht im gültigen Bereich [" + MIN_LINEWIDTH.ToString() + " , " + MAX_LINEWIDTH.ToString() + "]!\r\n";
			}
			return rc_Str.Length == 0;
		}

		private void comboBoxFct_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Clearing the other selector raises its handler too, but that handler does
				// nothing on -1, so the two handlers do not call each other in a loop.
				if (this.comboBoxFct.SelectedIndex != -1)
				{
					this.comboBoxDataset.SelectedIndex = -1;
					if (this.comboBoxFct.Text.Length != 0)
					{
						MVPen pen = this.localDlgFctList[this.comboBoxFct.SelectedIndex].mvPen;
						int colorIndex = -1;
						int styleIndex = -1;
						int curveIndex = -1;
						// The lists are rebuilt on every selection. If no entry matches, the index
						// stays -1 and the combo shows no selection. For example, color "Red"
						// gives index 5.
						this.comboBoxColor.Items.Clear();
						for (int i = 0; i < this.fctColors.Length; i++)
						{
							this.comboBoxColor.Items.Add(this.fctColors[i]);
							if (pen.color == this.fctColors[i])
							{
								colorIndex = i;
							}
						}
						this.comboBoxStyle.Items.Clear();
						for (int i = 0; i < this.fctStyle.Length; i++)
						{
							this.comboBoxStyle.Items.Add(this.fctStyle[i].name);
							if (pen.dashStyle == this.fctStyle[i].style)
							{
								styleIndex = i;
							}
						}
						this.comboBoxCurve.Items.Clear();
						for (int i = 0; i < this.fctCurve.Length; i++)
						{
							this.comboBoxCurve.Items.Add(this.fctCurve[i]);
							// The curve entry is found by its position. For example, curveStyle
							// value 1 selects "stairs".
							if ((int)pen.curveStyle == i)
							{
								curveIndex = i;
							}
						}
						this.comboBoxColor.SelectedIndex = colorIndex;
						this.comboBoxStyle.SelectedIndex = styleIndex;
						this.comboBoxCurve.SelectedIndex = curveIndex;
						// The width is formatted with MVExpression.cultureProvider rather than the
						// UI culture.
						this.textBoxWidth.Text = pen.width.ToString(MVExpression.cultureProvider);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Mirrors comboBoxFct_SelectedIndexChanged for datasets, using the ds arrays and
		/// localDlgDsList.
		/// </summary>
		private void comboBoxDs_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.comboBoxDataset.SelectedIndex != -1)
				{
					this.comboBoxFct.SelectedIndex = -1;
					if (this.comboBoxDataset.Text.Length != 0)
					{
						MVPen pen = this.localDlgDsList[this.comboBoxDataset.SelectedIndex].mvPen;
						int colorIndex = -1;
						int styleIndex = -1;
						int curveIndex = -1;
						this.comboBoxColor.Items.Clear();
						for (int i = 0; i < this.dsColors.Length; i++)
						{
							this.comboBoxColor.Items.Add(this.dsColors[i]);
							if (pen.color == this.dsColors[i])
							{
								colorIndex = i;
							}
						}
						this.comboBoxStyle.Items.Clear();
						for (int i = 0; i < this.dsStyle.Length; i++)
						{
							this.comboBoxStyle.Items.Add(this.dsStyle[i].name);
							if (pen.dashStyle == this.dsStyle[i].style)
							{
								styleIndex = i;
							}
						}
						this.comboBoxCurve.Items.Clear();
						for (int i = 0; i < this.dsCurve.Length; i++)
						{
							this.comboBoxCurve.Items.Add(this.dsCurve[i]);
							if ((int)pen.curveStyle == i)
							{
								curveIndex = i;
							}
						}
						this.comboBoxColor.SelectedIndex = colorIndex;
						this.comboBoxStyle.SelectedIndex = styleIndex;
						this.comboBoxCurve.SelectedIndex = curveIndex;
						this.textBoxWidth.Text = pen.width.ToString(MVExpression.cultureProvider);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		private void buttonSet_Click(object sender, EventArgs e)
		{
			try
			{
				string rc_Str;
				// Validation runs first, so the three property combos have an index of 0 or more
				// in the write branches below.
				if (!this.validationCheck(out rc_Str))
				{
					MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!\r\n\r\n" + rc_Str);
				}
				else
				{
					// Exactly one selector must hold a selection; the selection handlers keep the
					// other one at -1.
					if (this.comboBoxDataset.SelectedIndex == -1 && this.comboBoxFct.SelectedIndex > -1)
					{
						MVPen pen = this.localDlgFctList[this.comboBoxFct.SelectedIndex].mvPen;
						pen.color = this.fctColors[this.comboBoxColor.SelectedIndex];
						pen.dashStyle = this.fctStyle[this.comboBoxStyle.SelectedIndex].style;
						// The combo index is cast straight to the enum, which relies on fctCurve
						// having the same order as the enum.
						pen.curveStyle = (MVPen.MVCurveStyle)this.comboBoxCurve.SelectedIndex;
						double width;
						// The text already parsed in validationCheck, so the return value is not
						// checked again here.
						MVExpression.getDoubleFromString(this.textBoxWidth.Text, out width);
						pen.width = (float)width;
						this.dialogDataChanged = true;
					}
					else
					{
						if (this.comboBoxFct.SelectedIndex == -1 && this.comboBoxDataset.SelectedIndex > -1)
						{
							MVPen pen = this.localDlgDsList[this.comboBoxDataset.SelectedIndex].mvPen;
							pen.color = this.dsColors[this.comboBoxColor.SelectedIndex];
							pen.dashStyle = this.dsStyle[this.comboBoxStyle.SelectedIndex].style;
							pen.curveStyle = (MVPen.MVCurveStyle)this.comboBoxCurve.SelectedIndex;
							double width;
							MVExpression.getDoubleFromString(this.textBoxWidth.Text, out width);
							pen.width = (float)width;
							this.dialogDataChanged = true;
						}
						else
						{
							MessageBox.Show("Wählen Sie zuerst eine Funktion oder Datenreihe aus!");
						}
					}
				}
			}
			catch
			{
				MessageBox.Show("Bitte überprüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden!", "Fehler", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Throws away only the local entries. The caller's lists and DialogResult are left alone,
		/// so a caller using ShowDialog gets Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.localDlgFctList.Clear();
				this.localDlgDsList.Clear();
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears the caller's lists first and then appends the local entries, so
				// afterwards they hold exactly what the dialog edited.
				this.pOrgFctList?.Clear();
				foreach (MVFctDefinition fct in this.localDlgFctList)
				{
					this.pOrgFctList.Add(fct);
				}
				this.pOrgDsList?.Clear();
				foreach (MVDatasetDefinition ds in this.localDlgDsList)
				{
					this.pOrgDsList.Add(ds);
				}
				this.localDlgFctList.Clear();
				this.localDlgDsList.Clear();
				// When nothing was set, Close leaves the modal result at Cancel, so the caller can
				// tell that no change was applied.
				if (this.dialogDataChanged)
				{
					this.DialogResult = DialogResult.OK;
				}
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Receives keys before the focused control because InitializeComponent sets KeyPreview; F1
		/// opens the help index and Escape acts like Cancel.
		/// </summary>
		private void MVAppearanceForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Zeichenstile");
			}
			else
			{
				if (e.KeyCode == Keys.Escape)
				{
					this.buttonCancel_Click(sender, null);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places the controls and wires the selection, button and KeyDown handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelFct = new Label();
			this.labelOr = new Label();
			this.labelDataset = new Label();
			this.labelColor = new Label();
			this.labelStyle = new Label();
			this.labelCurve = new Label();
			this.labelWidth = new Label();
			this.comboBoxFct = new ComboBox();
			this.comboBoxDataset = new ComboBox();
			this.comboBoxColor = new ComboBox();
			this.comboBoxStyle = new ComboBox();
			this.comboBoxCurve = new ComboBox();
			this.textBoxWidth = new TextBox();
			this.buttonSet = new Button();
			this.buttonCancel = new Button();
			this.buttonOk = new Button();
			base.SuspendLayout();
			this.labelFct.AutoSize = true;
			this.labelFct.Location = new System.Drawing.Point(39, 43);
			this.labelFct.Name = "labelFct";
			this.labelFct.Size = new System.Drawing.Size(51, 13);
			this.labelFct.TabIndex = 0;
			this.labelFct.Text = "Funktion:";
			this.labelOr.AutoSize = true;
			this.labelOr.Location = new System.Drawing.Point(98, 63);
			this.labelOr.Name = "labelOr";
			this.labelOr.Size = new System.Drawing.Size(28, 13);
			this.labelOr.TabIndex = 1;
			this.labelOr.Text = "oder";
			this.labelDataset.AutoSize = true;
			this.labelDataset.Location = new System.Drawing.Point(39, 81);
			this.labelDataset.Name = "labelDataset";
			this.labelDataset.Size = new System.Drawing.Size(62, 13);
			this.labelDataset.TabIndex = 2;
			this.labelDataset.Text = "Datenreihe:";
			this.labelColor.AutoSize = true;
			this.labelColor.Location = new System.Drawing.Point(39, 143);
			this.labelColor.Name = "labelColor";
			this.labelColor.Size = new System.Drawing.Size(37, 13);
			this.labelColor.TabIndex = 3;
			this.labelColor.Text = "Farbe:";
			this.labelStyle.AutoSize = true;
			this.labelStyle.Location = new System.Drawing.Point(39, 182);
			this.labelStyle.Name = "labelStyle";
			this.labelStyle.Size = new System.Drawing.Size(24, 13);
			this.labelStyle.TabIndex = 4;
			this.labelStyle.Text = "Stil:";
			this.labelCurve.AutoSize = true;
			this.labelCurve.Location = new System.Drawing.Point(39, 221);
			this.labelCurve.Name = "labelCurve";
			this.labelCurve.Size = new System.Drawing.Size(38, 13);
			this.labelCurve.TabIndex = 5;
			this.labelCurve.Text = "Kurve:";
			this.labelWidth.AutoSize = true;
			this.labelWidth.Location = new System.Drawing.Point(39, 260);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(37, 13);
			this.labelWidth.TabIndex = 6;
			this.labelWidth.Text = "Breite:";
			this.comboBoxFct.FormattingEnabled = true;
			this.comboBoxFct.ImeMode = ImeMode.NoControl;
			this.comboBoxFct.Location = new System.Drawing.Point(132, 40);
			this.comboBoxFct.MaxLength = 48;
			this.comboBoxFct.Name = "comboBoxFct";
			this.comboBoxFct.Size = new System.Drawing.Size(198, 21);
			this.comboBoxFct.TabIndex = 7;
			this.comboBoxFct.SelectedIndexChanged += new EventHandler(this.comboBoxFct_SelectedIndexChanged);
			this.comboBoxDataset.FormattingEnabled = true;
			this.comboBoxDataset.Location = new System.Drawing.Point(132, 78);
			this.comboBoxDataset.MaxLength = 48;
			this.comboBoxDataset.Name = "comboBoxDataset";
			this.comboBoxDataset.Size = new System.Drawing.Size(198, 21);
			this.comboBoxDataset.TabIndex = 8;
			this.comboBoxDataset.SelectedIndexChanged += new EventHandler(this.comboBoxDs_SelectedIndexChanged);
			this.comboBoxColor.FormattingEnabled = true;
			this.comboBoxColor.Location = new System.Drawing.Point(132, 140);
			this.comboBoxColor.MaxLength = 32;
			this.comboBoxColor.Name = "comboBoxColor";
			this.comboBoxColor.Size = new System.Drawing.Size(121, 21);
			this.comboBoxColor.TabIndex = 9;
			this.comboBoxStyle.FormattingEnabled = true;
			this.comboBoxStyle.Location = new System.Drawing.Point(132, 179);
			this.comboBoxStyle.MaxLength = 32;
			this.comboBoxStyle.Name = "comboBoxStyle";
			this.comboBoxStyle.Size = new System.Drawing.Size(121, 21);
			this.comboBoxStyle.TabIndex = 10;
			this.comboBoxCurve.FormattingEnabled = true;
			this.comboBoxCurve.Location = new System.Drawing.Point(132, 218);
			this.comboBoxCurve.MaxLength = 32;
			this.comboBoxCurve.Name = "comboBoxCurve";
			this.comboBoxCurve.Size = new System.Drawing.Size(121, 21);
			this.comboBoxCurve.TabIndex = 11;
			this.textBoxWidth.Location = new System.Drawing.Point(132, 257);
			this.textBoxWidth.MaxLength = 5;
			this.textBoxWidth.Name = "textBoxWidth";
			this.textBoxWidth.Size = new System.Drawing.Size(63, 20);
			this.textBoxWidth.TabIndex = 12;
			this.buttonSet.Location = new System.Drawing.Point(377, 43);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(75, 56);
			this.buttonSet.TabIndex = 13;
			this.buttonSet.Text = "setzen";
			this.buttonSet.UseVisualStyleBackColor = true;
			this.buttonSet.Click += new EventHandler(this.buttonSet_Click);
			this.buttonCancel.Location = new System.Drawing.Point(48, 310);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(160, 23);
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "abbrechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.buttonOk.Location = new System.Drawing.Point(279, 310);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(160, 23);
			this.buttonOk.TabIndex = 15;
			this.buttonOk.Text = "ok";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(499, 375);
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonSet);
			base.Controls.Add(this.textBoxWidth);
			base.Controls.Add(this.comboBoxCurve);
			base.Controls.Add(this.comboBoxStyle);
			base.Controls.Add(this.comboBoxColor);
			base.Controls.Add(this.comboBoxDataset);
			base.Controls.Add(this.comboBoxFct);
			base.Controls.Add(this.labelWidth);
			base.Controls.Add(this.labelCurve);
			base.Controls.Add(this.labelStyle);
			base.Controls.Add(this.labelColor);
			base.Controls.Add(this.labelDataset);
			base.Controls.Add(this.labelOr);
			base.Controls.Add(this.labelFct);
			base.KeyPreview = true;
			base.MaximumSize = new System.Drawing.Size(515, 414);
			base.MinimumSize = new System.Drawing.Size(515, 414);
			base.Name = "MVAppearanceForm";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Zeichenstile";
			base.KeyDown += new KeyEventHandler(this.MVAppearanceForm_KeyDown);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
