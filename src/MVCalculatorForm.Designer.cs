namespace MVs2
{
    partial class MVCalculatorForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose (bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent ()
        {
            this.labelFunction = new System.Windows.Forms.Label ();
            this.comboBoxFctName = new System.Windows.Forms.ComboBox ();
            this.labelExpression = new System.Windows.Forms.Label ();
            this.textBoxFunction = new System.Windows.Forms.TextBox ();
            this.buttonDoCalculation = new System.Windows.Forms.Button ();
            this.labelResultTag = new System.Windows.Forms.Label ();
            this.labelResult = new System.Windows.Forms.Label ();
            this.buttonOk = new System.Windows.Forms.Button ();
            this.labelSetVariable = new System.Windows.Forms.Label ();
            this.textBoxVariableValue = new System.Windows.Forms.TextBox ();
            this.textBoxVariable = new System.Windows.Forms.TextBox ();
            this.SuspendLayout ();
            //
            //           labelFunction
            // 
            this.labelFunction.AutoSize = true;
            this.labelFunction.Location = new System.Drawing.Point (42, 41);
            this.labelFunction.Name = "labelFunction";
            this.labelFunction.Size = new System.Drawing.Size (51, 13);
            this.labelFunction.TabIndex = 0;
            this.labelFunction.Text = "Funktion:";
            //
            //           comboBoxFctName
            // 
            this.comboBoxFctName.FormattingEnabled = true;
            this.comboBoxFctName.Location = new System.Drawing.Point (112, 38);
            this.comboBoxFctName.MaxLength = 48;
            this.comboBoxFctName.Name = "comboBoxFctName";
            this.comboBoxFctName.Size = new System.Drawing.Size (255, 21);
            this.comboBoxFctName.TabIndex = 1;
            this.comboBoxFctName.SelectedIndexChanged += new System.EventHandler (this.comboBoxFctName_SelectedIndexChanged);
            //
            //           labelExpression
            // 
            this.labelExpression.AutoSize = true;
            this.labelExpression.Location = new System.Drawing.Point (42, 86);
            this.labelExpression.Name = "labelExpression";
            this.labelExpression.Size = new System.Drawing.Size (55, 13);
            this.labelExpression.TabIndex = 2;
            this.labelExpression.Text = "Ausdruck:";
            //
            //           textBoxFunction
            // 
            this.textBoxFunction.Font = new System.Drawing.Font ("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ));
            this.textBoxFunction.Location = new System.Drawing.Point (112, 83);
            this.textBoxFunction.MaxLength = 2048;
            this.textBoxFunction.Multiline = true;
            this.textBoxFunction.Name = "textBoxFunction";
            this.textBoxFunction.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxFunction.Size = new System.Drawing.Size (255, 108);
            this.textBoxFunction.TabIndex = 3;
            //
            //           buttonDoCalculation
            // 
            this.buttonDoCalculation.Location = new System.Drawing.Point (45, 269);
            this.buttonDoCalculation.Name = "buttonDoCalculation";
            this.buttonDoCalculation.Size = new System.Drawing.Size (124, 23);
            this.buttonDoCalculation.TabIndex = 6;
            this.buttonDoCalculation.Text = "berechnen";
            this.buttonDoCalculation.UseVisualStyleBackColor = true;
            this.buttonDoCalculation.Click += new System.EventHandler (this.buttonDoCalculation_Click);
            //
            //           labelResultTag
            // 
            this.labelResultTag.AutoSize = true;
            this.labelResultTag.Location = new System.Drawing.Point (209, 274);
            this.labelResultTag.Name = "labelResultTag";
            this.labelResultTag.Size = new System.Drawing.Size (60, 13);
            this.labelResultTag.TabIndex = 5;
            this.labelResultTag.Text = "Ergebnis = ";
            //
            //           labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point (264, 274);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size (204, 18);
            this.labelResult.TabIndex = 6;
            //
            //           buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point (333, 300);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size (75, 23);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "Schließen";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler (this.buttonOk_Click);
            //
            //           labelSetVariable
            // 
            this.labelSetVariable.AutoSize = true;
            this.labelSetVariable.Location = new System.Drawing.Point (89, 218);
            this.labelSetVariable.Name = "labelSetVariable";
            this.labelSetVariable.Size = new System.Drawing.Size (13, 13);
            this.labelSetVariable.TabIndex = 8;
            this.labelSetVariable.Text = "=";
            //
            //           textBoxVariableValue
            // 
            this.textBoxVariableValue.Location = new System.Drawing.Point (112, 215);
            this.textBoxVariableValue.MaxLength = 16;
            this.textBoxVariableValue.Name = "textBoxVariableValue";
            this.textBoxVariableValue.Size = new System.Drawing.Size (102, 20);
            this.textBoxVariableValue.TabIndex = 5;
            //
            //           textBoxVariable
            // 
            this.textBoxVariable.Location = new System.Drawing.Point (45, 215);
            this.textBoxVariable.MaxLength = 16;
            this.textBoxVariable.Name = "textBoxVariable";
            this.textBoxVariable.Size = new System.Drawing.Size (38, 20);
            this.textBoxVariable.TabIndex = 4;
            this.textBoxVariable.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //           MVCalculatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size (467, 348);
            this.Controls.Add (this.textBoxVariable);
            this.Controls.Add (this.textBoxVariableValue);
            this.Controls.Add (this.labelSetVariable);
            this.Controls.Add (this.buttonOk);
            this.Controls.Add (this.labelResult);
            this.Controls.Add (this.labelResultTag);
            this.Controls.Add (this.buttonDoCalculation);
            this.Controls.Add (this.textBoxFunction);
            this.Controls.Add (this.labelExpression);
            this.Controls.Add (this.comboBoxFctName);
            this.Controls.Add (this.labelFunction);
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size (483, 387);
            this.MinimumSize = new System.Drawing.Size (483, 387);
            this.Name = "MVCalculatorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Online-Rechner";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler (this.MVCalculatorForm_KeyDown);
            this.ResumeLayout (false);
            this.PerformLayout ();

        }

        #endregion

        private System.Windows.Forms.Label labelFunction;
        private System.Windows.Forms.ComboBox comboBoxFctName;
        private System.Windows.Forms.Label labelExpression;
        private System.Windows.Forms.TextBox textBoxFunction;
        private System.Windows.Forms.Button buttonDoCalculation;
        private System.Windows.Forms.Label labelResultTag;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelSetVariable;
        private System.Windows.Forms.TextBox textBoxVariableValue;
        private System.Windows.Forms.TextBox textBoxVariable;
    }
}
