/*
 * Dialog for editing the list of function definitions. The constructor copies every definition
 * from the caller's list into a local list and fills the name combo box, and choosing a name shows
 * that copy in the text fields. setzen reads and checks the fields, then updates the copy with
 * that name or appends a new one; löschen removes the selected one. Only ok writes the local list
 * back into the caller's list object, while abbrechen leaves it untouched. The caller learns of
 * changes through DialogResult.OK, which is set only after a successful add or delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MVs2
{
    /////////////////////////////////////////////////////////////////////////////////////////
    //
    //    class   MVFunctionForm : Form
    //                  Klasse für den Dialog der Funktionsdefinition.
    //
    public class MVFunctionForm : Form
    {
        private MVModel pOrgModel;                              //für die Prüfung der Variablen gegen die Konstanten
        /// <summary>
        /// Every add, update and delete acts on this list until ok hands it over.
        /// </summary>
        private List<MVFctDefinition> localDlgFctList;          //Liste aller Funktionen innerhalb des Dialogs
        /// <summary>
        /// Shared with the caller; the OK button clears and refills it in place.
        /// </summary>
        private List<MVFctDefinition> pOrgFctList;              //pointer auf die originale Funktionen-Liste außerhalb des Dialogs
        /// <summary>
        /// Set by add and delete; only when true does OK report DialogResult.OK.
        /// </summary>
        private bool dialogDataChanged;

        private IContainer components;
        private Label labelName;
        private ComboBox comboBoxName;
        private Label labelExpression;
        private TextBox textBoxFunction;
        private Label labelVariable;
        private TextBox textBoxVariable;
        private Label labelXmin;
        private TextBox textBoxXmin;
        private Label labelXmax;
        private TextBox textBoxXmax;
        private Label labelSteps;
        private TextBox textBoxSteps;
        private CheckBox checkBoxVisible;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonCancel;
        private Button buttonOk;

        public MVFunctionForm(object sender, MVModel pOM, List<MVFctDefinition> pOFL)
        {
            InitializeComponent();

            // Loads the icon from a resource embedded in this assembly, looked up in this type's
            // namespace; if the resource is missing, the constructor throws.
            this.Icon = new Icon(GetType(), "MVs2_Icon17.ico");

            this.pOrgModel = pOM;
            this.pOrgFctList = pOFL;

            //lokale Funktionen-Liste setzen: Kopien, damit abbrechen die Originale unverändert lässt
            localDlgFctList = new List<MVFctDefinition>();
            // A null list leaves the dialog with no entries.
            if (this.pOrgFctList != null)
            {
                foreach (MVFctDefinition mvFD in this.pOrgFctList)
                {
                    localDlgFctList.Add(mvFD.getCopy());
                    this.comboBoxName.Items.Add(mvFD.name);
                }
            }

            // Setting the index raises SelectedIndexChanged, which fills the fields.
            if (this.comboBoxName.Items.Count > 0)
            {
                this.comboBoxName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The name is left alone because the combo box selection already shows it.
        /// </summary>
        private void fillData(MVFctDefinition mvFctDef)
        {
            this.textBoxFunction.Text = mvFctDef.fctStr;
            this.textBoxVariable.Text = mvFctDef.variable;
            this.textBoxXmin.Text = MVExpression.getValueString(mvFctDef.xmin, null);
            this.textBoxXmax.Text = MVExpression.getValueString(mvFctDef.xmax, null);
            this.textBoxSteps.Text = mvFctDef.steps.ToString();
            this.checkBoxVisible.Checked = mvFctDef.visible;
        }

        /// <summary>
        /// Builds a definition from the fields. rc_Str comes back empty when every number parsed,
        /// otherwise a heading plus one line per unreadable field.
        /// </summary>
        private MVFctDefinition getDataItem(out string rc_Str)
        {
            MVFctDefinition vfd = new MVFctDefinition();
            double d;
            string missingFieldsErrorStr = string.Empty;

            rc_Str = string.Empty;

            // The stored strings are the helpers' results, not the raw text, and findFct later
            // compares against that stored name.
            vfd.name = MVExpression.getPreparedPlotNameString(this.comboBoxName.Text);
            vfd.fctStr = MVExpression.prepareForProcessing(this.textBoxFunction.Text);
            vfd.variable = MVExpression.getPreparedNameString(this.textBoxVariable.Text);

            if (!MVExpression.getDoubleFromString(this.textBoxXmin.Text, out vfd.xmin))
            {
                missingFieldsErrorStr += "\t- x_min\r\n";
            }
            if (!MVExpression.getDoubleFromString(this.textBoxXmax.Text, out vfd.xmax))
            {
                missingFieldsErrorStr += "\t- x_max\r\n";
            }
            // Steps are parsed as a double and truncated toward zero, so "2.9" becomes 2 and
            // "-0.5" becomes 0, which validationCheck then refuses.
            if (!MVExpression.getDoubleFromString(this.textBoxSteps.Text, out d))
            {
                missingFieldsErrorStr += "\t- Schritte\r\n";
            }
            vfd.steps = (int)d;

            vfd.visible = this.checkBoxVisible.Checked;

            // All three numbers are tried before reporting, so one message lists every unreadable
            // field.
            if (missingFieldsErrorStr.Length > 0)
            {
                rc_Str = "Es konnten nicht alle Felder fehlerfrei eingelesen werden:\n\n" + missingFieldsErrorStr;
            }

            return vfd;
        }

        /// <summary>
        /// Collects every problem of the fields in one message; a variable that is a constant's
        /// name is refused afterwards, as in the Online-Rechner.
        /// </summary>
        private bool validationCheck(MVFctDefinition mvFctDef, out string rc_Str)
        {
            rc_Str = string.Empty;

            // The helpers receive rc_Str by ref, and whatever they leave in it counts as an error
            // in the length check below.
            MVExpression.isValidPlotName(mvFctDef.name, ref rc_Str);
            if (mvFctDef.fctStr.Length == 0)
            {
                rc_Str += "\t- Keine Funktion eingegeben!\r\n";
            }
            MVExpression.isValidName(mvFctDef.variable, ref rc_Str);
            // Example: xmin 5 with xmax 5 is refused, because the range must strictly rise.
            if (mvFctDef.xmin >= mvFctDef.xmax)
            {
                rc_Str += "\t- x_min größer oder gleich x_max!\r\n";
            }
            if (mvFctDef.steps < 1)
            {
                rc_Str += "\t- Schrittzahl kleiner als 1!\r\n";
            }

            if (rc_Str.Length > 0)
            {
                MessageBox.Show("Bitte prüfen Sie Ihre Eingaben!" + "\r\n\r\n" + rc_Str, "Fehler");
                return false;
            }

            // Reached only when the field checks pass, so this message never appears together with
            // the list above.
            if (!pOrgModel.checkVariableInConstantList(mvFctDef.variable, out rc_Str))
            {
                MessageBox.Show("Die Variable [" + mvFctDef.variable + "] ist bereits als Konstante definiert!\r\n\r\nDie Funktion würde in der Grafik-Ansicht so nicht gezeichnet werden können!", "Fehler", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Names match by exact, case-sensitive comparison, as in MVDatasetForm.
        /// </summary>
        private MVFctDefinition findFct(string name)
        {
            // Returns the list's own instance or null. Callers therefore edit the stored copy
            // directly, and List.Remove, which compares by reference for this type, removes
            // exactly that instance.
            return localDlgFctList.Find(delegate (MVFctDefinition x) { return 0 == string.Compare(x.name, name); });
        }

        private void comboBoxName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // No selection is left after löschen: nothing to show.
                if (this.comboBoxName.SelectedItem == null) return;
                // The items are the name strings added in the constructor and in buttonAdd_Click,
                // so ToString gives the name back unchanged.
                MVFctDefinition targetFctDef = findFct(this.comboBoxName.SelectedItem.ToString());

                if (targetFctDef != null)
                {
                    this.fillData(targetFctDef);
                }
                else
                {
                    MessageBox.Show("Ausgewählte Daten konnten nicht gefunden werden!");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.comboBoxName.SelectedItem == null)
                {
                    return;
                }

                // findFct yields null for an unknown name, and Remove(null) returns false, so that
                // case shows the message instead of throwing.
                if (!localDlgFctList.Remove(findFct(this.comboBoxName.SelectedItem.ToString())))
                {
                    MessageBox.Show("Daten zum Löschen konnten nicht gefunden werden!");
                    return;
                }

                // Removing the selected item clears the selection, which the null check in
                // comboBoxName_SelectedIndexChanged handles. The text fields keep showing the
                // removed entry's values.
                this.comboBoxName.Items.Remove(this.comboBoxName.SelectedItem);

                dialogDataChanged = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                string errStr;
                // A read error stops here before any validation, so only the parse problems are
                // shown.
                MVFctDefinition mvNewFct = getDataItem(out errStr);

                if (errStr.Length > 0)
                {
                    MessageBox.Show("Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden!" + "\r\n\r\n" + errStr, "Fehler");
                    return;
                }

                if (this.validationCheck(mvNewFct, out errStr))
                {
                    //kontrollieren, ob das Item bereits existiert
                    MVFctDefinition targetFct = findFct(mvNewFct.name);

                    if (targetFct != null)
                    {
                        //betroffene Daten überschreiben, Stil und Legende bleiben
                        targetFct.mvPen.copyTo(mvNewFct.mvPen);
                        targetFct.mvLegend.copyTo(mvNewFct.mvLegend);
                        // The existing pen and legend were first copied into the new definition,
                        // so this full copy writes them back unchanged. Reversing the order would
                        // reset the style to the new object's defaults. The stored instance stays
                        // in the list, so the combo box entry needs no change.
                        mvNewFct.copyTo(targetFct);
                    }
                    else
                    {
                        //neue Funktion speichern
                        localDlgFctList.Add(mvNewFct);
                        // The item text equals the stored name, which is what findFct later looks
                        // up.
                        this.comboBoxName.Items.Add(mvNewFct.name);
                    }

                    // Set only after a successful add or update; a failed validation leaves the
                    // flag unchanged.
                    dialogDataChanged = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden!\r\n" + "Message: [" + ex.Message + "]", "Fehler", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The caller's list was never touched, so dropping the copies discards every edit.
            localDlgFctList.Clear();
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                //Daten aus Dialog-Liste in die Original-Liste übernehmen
                this.pOrgFctList.Clear();
                // The caller's list object stays the same, but afterwards it holds the dialog's
                // copies instead of its earlier definitions. Clearing localDlgFctList next does
                // not empty it, since AddRange copied the references.
                this.pOrgFctList.AddRange(this.localDlgFctList);
                localDlgFctList.Clear();

                // Without an add or delete, the list is still replaced by equal copies, but the
                // caller does not get OK.
                if (dialogDataChanged)
                {
                    DialogResult = DialogResult.OK;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n", "Fehler!", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }
        }

        private void MVFunctionForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so these keys arrive here whichever control has focus.
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, "MVs2Help.chm", HelpNavigator.KeywordIndex, "Funktionen");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape acts like abbrechen; the null EventArgs is never read.
                buttonCancel_Click(sender, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their event handlers. The minimum and maximum
        /// sizes are equal, so the dialog cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.comboBoxName = new ComboBox();
            this.labelExpression = new Label();
            this.textBoxFunction = new TextBox();
            this.labelVariable = new Label();
            this.textBoxVariable = new TextBox();
            this.labelXmin = new Label();
            this.textBoxXmin = new TextBox();
            this.labelXmax = new Label();
            this.textBoxXmax = new TextBox();
            this.labelSteps = new Label();
            this.textBoxSteps = new TextBox();
            this.checkBoxVisible = new CheckBox();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.SuspendLayout();
            //
            // labelName
            //
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(44, 45);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            //
            // comboBoxName
            //
            this.comboBoxName.FormattingEnabled = true;
            this.comboBoxName.Location = new Point(126, 42);
            this.comboBoxName.MaxLength = 48;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new Size(186, 21);
            this.comboBoxName.TabIndex = 1;
            this.comboBoxName.SelectedIndexChanged += new EventHandler(this.comboBoxName_SelectedIndexChanged);
            //
            // labelExpression
            //
            this.labelExpression.AutoSize = true;
            this.labelExpression.Location = new Point(44, 86);
            this.labelExpression.Name = "labelExpression";
            this.labelExpression.TabIndex = 2;
            this.labelExpression.Text = "Ausdruck:";
            //
            // textBoxFunction
            //
            this.textBoxFunction.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFunction.Location = new Point(126, 83);
            this.textBoxFunction.MaxLength = 2048;
            this.textBoxFunction.Multiline = true;
            this.textBoxFunction.Name = "textBoxFunction";
            this.textBoxFunction.ScrollBars = ScrollBars.Vertical;
            this.textBoxFunction.Size = new Size(186, 90);
            this.textBoxFunction.TabIndex = 3;
            //
            // labelVariable
            //
            this.labelVariable.AutoSize = true;
            this.labelVariable.Location = new Point(44, 192);
            this.labelVariable.Name = "labelVariable";
            this.labelVariable.TabIndex = 4;
            this.labelVariable.Text = "Variable:";
            //
            // textBoxVariable
            //
            this.textBoxVariable.Location = new Point(126, 189);
            this.textBoxVariable.MaxLength = 16;
            this.textBoxVariable.Name = "textBoxVariable";
            this.textBoxVariable.Size = new Size(57, 20);
            this.textBoxVariable.TabIndex = 5;
            //
            // labelXmin
            //
            this.labelXmin.AutoSize = true;
            this.labelXmin.Location = new Point(44, 226);
            this.labelXmin.Name = "labelXmin";
            this.labelXmin.TabIndex = 6;
            this.labelXmin.Text = "x_min:";
            //
            // textBoxXmin
            //
            this.textBoxXmin.Location = new Point(126, 223);
            this.textBoxXmin.MaxLength = 16;
            this.textBoxXmin.Name = "textBoxXmin";
            this.textBoxXmin.Size = new Size(86, 20);
            this.textBoxXmin.TabIndex = 7;
            //
            // labelXmax
            //
            this.labelXmax.AutoSize = true;
            this.labelXmax.Location = new Point(240, 226);
            this.labelXmax.Name = "labelXmax";
            this.labelXmax.TabIndex = 8;
            this.labelXmax.Text = "x_max:";
            //
            // textBoxXmax
            //
            this.textBoxXmax.Location = new Point(300, 223);
            this.textBoxXmax.MaxLength = 16;
            this.textBoxXmax.Name = "textBoxXmax";
            this.textBoxXmax.Size = new Size(86, 20);
            this.textBoxXmax.TabIndex = 9;
            //
            // labelSteps
            //
            this.labelSteps.AutoSize = true;
            this.labelSteps.Location = new Point(44, 260);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.TabIndex = 10;
            this.labelSteps.Text = "Schritte:";
            //
            // textBoxSteps
            //
            this.textBoxSteps.Location = new Point(126, 257);
            this.textBoxSteps.MaxLength = 8;
            this.textBoxSteps.Name = "textBoxSteps";
            this.textBoxSteps.Size = new Size(86, 20);
            this.textBoxSteps.TabIndex = 11;
            //
            // checkBoxVisible
            //
            this.checkBoxVisible.AutoSize = true;
            this.checkBoxVisible.Checked = true;
            this.checkBoxVisible.CheckState = CheckState.Checked;
            this.checkBoxVisible.Location = new Point(300, 259);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.TabIndex = 12;
            this.checkBoxVisible.Text = "Visible";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new Point(332, 40);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(75, 23);
            this.buttonAdd.TabIndex = 13;
            this.buttonAdd.Text = "setzen";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            //
            // buttonDelete
            //
            this.buttonDelete.Location = new Point(332, 69);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.TabIndex = 14;
            this.buttonDelete.Text = "löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new Point(47, 310);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(150, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // buttonOk
            //
            this.buttonOk.Location = new Point(257, 310);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(150, 23);
            this.buttonOk.TabIndex = 16;
            this.buttonOk.Text = "ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // MVFunctionForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(455, 361);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.labelExpression);
            this.Controls.Add(this.textBoxFunction);
            this.Controls.Add(this.labelVariable);
            this.Controls.Add(this.textBoxVariable);
            this.Controls.Add(this.labelXmin);
            this.Controls.Add(this.textBoxXmin);
            this.Controls.Add(this.labelXmax);
            this.Controls.Add(this.textBoxXmax);
            this.Controls.Add(this.labelSteps);
            this.Controls.Add(this.textBoxSteps);
            this.Controls.Add(this.checkBoxVisible);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.KeyPreview = true;
            this.MaximumSize = new Size(471, 400);
            this.MinimumSize = new Size(471, 400);
            this.Name = "MVFunctionForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Definition Funktionen";
            this.KeyDown += new KeyEventHandler(this.MVFunctionForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
