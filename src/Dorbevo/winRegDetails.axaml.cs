/*
 * A modal window collects an order number and a registration code, checks them in stages and, if
 * they pass, shows a license window before saving the registration. The unlock handler tests the
 * order number, then the code, then asks AppCore whether the pair is valid. Only when that check
 * passes and the license window reports acceptance does it set Proceed, save, set Outcome to OK
 * and close. Every failed step shows a message, refocuses the relevant field and leaves the window
 * open.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ReactiveUI;
using System;
using Dorbevo;

namespace Dorbevo
{
    internal partial class winRegDetails : Window, IOutcomeDialog
    {
        /// <summary>
        /// Becomes true only after a valid pair is accepted with the license terms, and is exposed
        /// read-only through Proceed.
        /// </summary>
        private bool _proceed;

        /// <summary>
        /// Defaults to Cancel, so closing through the Cancel button or the window frame reports
        /// cancellation.
        /// </summary>
        public DialogOutcome Outcome { get; set;} = DialogOutcome.Cancel;

        public winRegDetails()
        {
            InitializeComponent();

            // Returns early so the designer never reads AppCore.
            if (Design.IsDesignMode)
                return;

            mskOrderNumber.SelectionStart = 0;

            // An existing registration changes the prompts to ask for new values.
            if (AppCore.IsRegistered)
            {
                lblRegCode.Content = "Enter your new registration code";
                lblOrderNumber.Content = "Enter your new order number";
            }
            else
            {
                lblRegCode.Content = "Enter your registration code";
                lblOrderNumber.Content = "Enter your order number";
            }
        }

        protected override void OnOpened(System.EventArgs e)
        {
            base.OnOpened(e);

            mskOrderNumber.Focus();
        }


        public bool Proceed
        {
            get { return _proceed; }
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private async void cmdUnlock_Click(object sender, RoutedEventArgs e)
        {
            // Strips leading and trailing underscores, then whitespace, so a field holding only
            // those characters counts as empty.
            string orderNumber = mskOrderNumber.Text.Trim('_').Trim();

            if (orderNumber.Length == 0)
            {
                await DialogHelper.ShowInfoMessage(this, "Enter your order number.");

                mskOrderNumber.Focus();
                
                return;
            }

            int order;
            // A failed parse leaves order at 0, so non-numeric text and a literal zero both fall
            // into the next check.
            int.TryParse(orderNumber, out order);

            if (order == 0)
            {
                await DialogHelper.ShowInfoMessage(this, "The order number should be 5 digits.");
                
                mskOrderNumber.Focus();
                
                return;
            }

            // For example, 9999 or 80001 is rejected, while 10000 and 80000 pass.
            if (order < 10000 || order > 80000)
            {
                await DialogHelper.ShowInfoMessage(this, "Please check the order number you received after purchasing.");

                mskOrderNumber.Focus();
                
                return;
            }

            string newRegCode = RegCodeFormatter.RemoveNonAlphanumeric2(txtRegCode.Text);
                    
            if (newRegCode.Length == 0)
            {
                await DialogHelper.ShowInfoMessage(this, "Enter your registration code.");
            
                txtRegCode.Focus();
            
                return;
            }

            // Re-entering the code that is already stored is refused.
            if (newRegCode == AppCore.RegistrationCode)
            {
                await DialogHelper.ShowInfoMessage(this, "Enter the new registration code you received after purchasing.");
            
                txtRegCode.Focus();
            
                return;            
            }

            // The trimmed text is validated and saved, not the parsed integer.
            if (AppCore.IsValidRegistration(newRegCode, orderNumber))
            {
                winEUA inst = new winEUA(false);


                await inst.ShowDialog(this);

                // Declining keeps the window open and saves nothing.
                if (inst.Accepted)
                {
                    _proceed = true;
                    
                    AppCore.SaveRegistration(newRegCode, orderNumber);

                    Outcome = DialogOutcome.OK;

                    Close();
                }
                else
                {
                    await DialogHelper.ShowInfoMessage(this, "You have not accepted the license terms.");
                }
            }
            else
            {
                await DialogHelper.ShowErrorMessage(this, "The original or new registration code and order number doesn't match (" + newRegCode + "). Please check your order number and registration code.");
            }
        }
        
        private void mskOrderNumber_GotFocus(object? sender, GotFocusEventArgs e)
        {
            // Puts the caret at the start every time the field gains focus.
            mskOrderNumber.SelectionStart = 0;
            mskOrderNumber.SelectionEnd = 0;
        }
    }
}
