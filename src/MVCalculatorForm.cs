using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MVs2
{
    public partial class MVCalculatorForm : Form
    {
        private MVModel pOrgModel;

        private List<MVFctDefinition> localDlgFctList;      // Die lokale Liste dient als Datenpuffer im Dialog
        private List<MVFctDefinition> pOrgFctList;          // Referenz um auf die Functions-Liste im aufrufenden Objekt zuzugreifen


        /// <summary>
        /// Opens the calculator on a list of function definitions. The combo box and the local list
        /// are filled from the same list, in the same order. The sender argument is not used here.
        /// </summary>
        public MVCalculatorForm ( object sender , MVModel pOM , List<MVFctDefinition> pOFL )
        {
            this.InitializeComponent ();

            // The icon is loaded from the embedded resource every time, so any icon set in the
            // designer is replaced.
            this.Icon = new System.Drawing.Icon ( this.GetType () , "MVs2_Icon17.ico" );        // egal was im Designer gesetzt wird, bei diesem Form immer das konstante Icon verwenden! => kein Designer-Edit auf die App-Icon-Anzeige möglich!

            this.pOrgModel = pOM;
            this.pOrgFctList = pOFL;
            this.localDlgFctList = new List<MVFctDefinition> ();

            // erstellt eine Kopie der übergebenen Funktionen-Liste


            if (this.pOrgFctList != null)
            {
                // Each definition is copied with getCopy, so editing in this dialog does not
                // change the caller's entries. A null list leaves the combo box empty.
                foreach ( MVFctDefinition mvFDef in this.pOrgFctList )
                {
                    // die aktuelle Funktionsdefinition kopieren
                    this.localDlgFctList.Add ( mvFDef.getCopy () );
                    // The combo box holds only the names. The matching definition is looked up
                    // again by name when the selection changes.
                    this.comboBoxFctName.Items.Add ( mvFDef.name );
                }
            }

            // Selecting index 0 raises SelectedIndexChanged, which fills the text boxes with the
            // first definition. With no entries the fields stay empty.
            if ( this.comboBoxFctName.Items.Count > 0 )
            {
                this.comboBoxFctName.SelectedIndex = 0;
            }

        }


        // Hilfsfunktion zum Befüllen der TextBox's im Dialog
        private void fillData ( MVFctDefinition mvFctDef )
        {
            this.textBoxFunction.Text = mvFctDef.fctStr;
            this.textBoxVariable.Text = mvFctDef.variable;
            // The start value xmin of the definition is shown as the default value of the
            // variable.
            this.textBoxVariableValue.Text = MVExpression.getValueString ( mvFctDef.xmin , null );
        }

        // Hilfsfunktion zum Einlesen der im Dialog stehenden Daten
        // gibt bei Fehlern einen entsprechender Fehler als Fehlermeldung als String zurück
        // die eingelesenen Daten werden immer als Funktionsdefinition zurückgegeben
        private MVFctDefinition getDataItem ( out string rc_Str )
        {
            MVFctDefinition tempFctDef = new MVFctDefinition ();
            string strErrorHeader = "Es konnten nicht alle Felder fehlerfrei eingelesen werden:\n\n";

            rc_Str = string.Empty;

            // The expression is passed through prepareForProcessing before it is checked or
            // evaluated, not the raw text.
            tempFctDef.fctStr = MVExpression.prepareForProcessing ( this.textBoxFunction.Text );

            // An empty or whitespace-only variable name lets constant expressions be evaluated. A
            // fixed placeholder name is used and the value field is ignored.
            if ( this.textBoxVariable.Text.Trim ().Length == 0 )
            {
                // wenn die Variable leer ist, dann einen festen Platzhalter-Namen als Variable einsetzen
                tempFctDef.variable = MVExpression.mvInternalDummyVariableName;
                // For the placeholder variable, 0 is passed to Calc.
                tempFctDef.xmin = 0;
            }
            else
            {
                // den eingelesenen Variablennamen für die Verarbeitung aufbereiten
                tempFctDef.variable = MVExpression.getPreparedNameString ( this.textBoxVariable.Text );

                // The value is parsed only when a variable name is given. A parse failure adds one
                // error line but still returns the definition.
                if ( MVExpression.getDoubleFromString ( this.textBoxVariableValue.Text , out tempFctDef.xmin ) == false )
                {
                    rc_Str += "\t- Wert der Variablen\r\n";
                }
            }

            // wenn ein Fehlerstring gesetzt wurde, dann den Standard-Kopf vorneweg setzen

            if ( rc_Str.Length > 0 )
            {
                // The header is added only when at least one error line exists, so an empty rc_Str
                // means success.
                rc_Str = strErrorHeader + rc_Str;
            }

            // The definition is always returned, even when rc_Str reports errors. Callers must
            // check rc_Str before using it.
            return tempFctDef;
        }

        // Hilfsroutine zur Validierung der eingelesenen Daten
        // gibt true / false zurück und setzt im Fehlerfall eine entsprechende Meldung in der bereits existierenden Variablen rc_str
        private bool validationCheck ( MVFctDefinition mvFctDef , out string rc_Str )
        {
            rc_Str = string.Empty;

            // die Funktion muss vorhanden sein!
            if ( mvFctDef.fctStr.Length == 0 )
            {
                rc_Str += "\t- Keine Funktion eingegeben!\r\n";
            }

            // isValidName appends its own messages to rc_Str, so the result below covers both
            // checks.
            MVExpression.isValidName ( mvFctDef.variable , ref rc_Str );

            // entweder gibt es keine Fehlermeldung, oder die vorhandenen Fehlermeldungen werden als String zurückgegeben
            return rc_Str.Length == 0;

        }


        // Event-Funktion, reagiert auf eine geänderte Selektion in der Funktionsnamen-Combobox
        // Da die getroffene Auswahl möglicherweiser nicht in der Liste der übergebenen Funktionsdefinitionen (pOFL) vorhanden ist,
        // muss das Ergebnis verifiziert werden
        private void comboBoxFctName_SelectedIndexChanged ( object sender , EventArgs e )
        {
            string strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!";

            try
            {
                // When nothing is selected, the item is treated as an empty name and the lookup
                // below finds no entry.
                string strFctName = this.comboBoxFctName.SelectedItem?.ToString () ?? string.Empty;

                // die ausgewählte Funktion in der Definitionenliste suchen
                MVFctDefinition mvFctDef = this.localDlgFctList.Find ( delegate ( MVFctDefinition x ) { return ( string.Compare ( x.name , strFctName ) == 0 ); } );

                // The names are compared case-sensitively with string.Compare. The first matching
                // definition is used.
                if ( mvFctDef != null )
                {
                    this.fillData ( mvFctDef );
                }
                else
                {
                    MessageBox.Show ( "Ausgewählte Daten konnten nicht gefunden werden!" );
                }

            }
            catch ( Exception ex )
            {
                strErrMsg = "Unbekannter, unerwarteter Fehler aufgetreten!\n\nMessage: [" + ex.Message + "]\n";

                MessageBox.Show ( strErrMsg , "Fehler!" , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation );
            }

        }

        /// <summary>
        /// Evaluates the expression at the entered value. The checks run in order, and the first
        /// failure shows a message and stops.
        /// </summary>
        private void buttonDoCalculation_Click ( object sender , EventArgs e )
        {
            MVFctDefinition mvFctDef;
            string localErrorStr;
            double berechnungsWert = 0;

            try
            {
                // zuerst die eingelesenen Daten in ein MVFctDefinition-Objekt schreiben
                mvFctDef = this.getDataItem ( out localErrorStr );


                // Input errors are reported before validation. Validation would otherwise run on a
                // definition whose xmin was not parsed.
                if ( localErrorStr.Length > 0 )
                {
                    MessageBox.Show ( "Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden, z.B. es muss ein Variablenwert gesetzt sein!\r\n\r\n" + localErrorStr , "Fehler" );
                    return;
                }


                // die eingelesenen Daten validieren, wenn Probleme auftreten, dann abbrechen und Fehlermeldung anzeigen
                if ( this.validationCheck ( mvFctDef , out localErrorStr ) == false )
                {
                    MessageBox.Show ( "Bitte prüfen Sie Ihre Eingaben!\nMathematischer Ausdruck oder Variable ungültig.\r\n" + localErrorStr , "Fehler" );
                    return;
                }


                // prüfen, ob die Variable bereits als Konstante definiert ist! wenn ja, dann fehlermeldung und abbruch
                if ( this.pOrgModel.checkVariableInConstantList ( mvFctDef.variable , out localErrorStr ) == false )
                {
                    // A variable whose name is already a constant is refused. Its value would be
                    // ambiguous during evaluation and plotting.
                    MessageBox.Show ( "Die Variable [" + mvFctDef.variable + "] ist bereits als Konstante definiert!\r\n\r\nDie Funktion kann mit dieser angegebenen Variablen nicht berechnet werden. In der Grafik-Ansicht würde diese Funktion so nicht gezeichnet werden können!" , "Fehler" , MessageBoxButtons.OKCancel , MessageBoxIcon.Asterisk );
                    return;
                }


                // die im aktuellen Dialog definierten Daten berechnen
                if ( MVCalculator.resetTo ( mvFctDef , this.pOrgModel.mvConstList ) == false )
                {
                    // resetTo prepares MVCalculator with this definition and the model's
                    // constants. Calc is only valid after it succeeds.
                    MessageBox.Show ( "Runtime Error! - Prüfen Sie den Funktionsausdruck!" , "Fehler" );
                    this.labelResult.Text = "kein Ergebnis";
                    return;
                }

                // The expression is evaluated at xmin, the parsed value of the variable, or at 0
                // for the placeholder variable.
                berechnungsWert = MVCalculator.Calc ( mvFctDef.xmin );
                this.labelResult.Text = MVExpression.getValueString ( berechnungsWert , null );
            }
            catch ( Exception ex )
            {
                localErrorStr = "Bitte prüfen Sie Ihre Eingaben! Daten konnten nicht gelesen werden, z.B. es muss ein Variablenwert gesetzt sein.\n\nMessage: [" + ex.Message + "]\n";

                MessageBox.Show ( localErrorStr , "Fehler" , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation );

                this.labelResult.Text = "kein Ergebnis";
                return;
            }
        }


        // Event-Funktion, reagiert auf einen Klick auf die Schließen-Schaltfläche und schließt den Dialog
        private void buttonOk_Click ( object sender , EventArgs e )
        {
            Close ();
        }

        // Event-Funktion, reagiert auf gedrückte Tasten
        private void MVCalculatorForm_KeyDown ( object sender , KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.F1 )
            {
                // >>> Online-Hilfe Event-Routine
                Help.ShowHelp ( this , "MVs2Help.chm" , HelpNavigator.KeywordIndex , "Online-Rechner" );
                // <<< Online-Hilfe Event-Routine
                return;
            }

            if ( e.KeyCode == Keys.Escape )
            {
                // Escape closes the dialog the same way as the close button.
                this.buttonOk_Click ( sender , null );
                return;
            }

            // Plain Enter starts the calculation. Enter with modifiers still reaches the multiline
            // expression box.
            if ( e.KeyCode == Keys.Return && ( e.Modifiers == Keys.None ) )
            {
                bool status = this.textBoxFunction.ReadOnly;

                // The expression box is made read-only during the calculation, and the key press
                // is suppressed. This keeps Enter from inserting a line break. The earlier
                // ReadOnly state is then restored.
                this.textBoxFunction.ReadOnly = true;
                this.buttonDoCalculation_Click ( sender , null );
                e.SuppressKeyPress = true;
                this.textBoxFunction.ReadOnly = status;
            }
        }
    }
}
