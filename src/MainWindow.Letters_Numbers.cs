/*
 * Keeps two collections of disabled virtual-key codes in Data.Curr_State in step with the letter
 * and number checkboxes of the main window. Per-box handlers find a Virtual_Key by comparing the
 * sender's Name with strings from Hidden_Strings.Get, convert it to its integer value, and add or
 * remove it in _Disable_AZ_List or _Disable_Num_List. Each group has a select-all box that ticks
 * or unticks every box in the group, so list changes come from the per-box events those
 * assignments raise. The flags _Is_Unselect_All_AZ and _Is_Unselect_All_Num decide whether
 * unticking a select-all box cascades. A select-all tick sets its flag, and a single-box untick
 * clears it before unticking the select-all box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using SmartLock.util;

namespace SmartLock
{
	public partial class MainWindow : MetroWindow
	{
		/// <summary>
		/// Runs when a letter box is unticked. It removes that letter's key code from
		/// _Disable_AZ_List and takes the select-all letter box out of its ticked state.
		/// </summary>
		private void ChkA_Unchecked(object sender, RoutedEventArgs e)
		{
			// Starting value. If the sender's Name matches none of the 26 strings, A is the key
			// that gets removed.
			Data.Variables.Virtual_Key virtual_Key = Data.Variables.Virtual_Key.A;
			// The handler must be attached to CheckBox controls, or this cast throws.
			string name = ((CheckBox)sender).Name;
			// The == comparison is ordinal and case-sensitive, and the first matching branch
			// decides the letter.
			if (name == Hidden_Strings.Get(684))
			{
				virtual_Key = Data.Variables.Virtual_Key.A;
			}
			else if (name == Hidden_Strings.Get(696))
			{
				virtual_Key = Data.Variables.Virtual_Key.B;
			}
			else if (name == Hidden_Strings.Get(708))
			{
				virtual_Key = Data.Variables.Virtual_Key.C;
			}
			else if (name == Hidden_Strings.Get(720))
			{
				virtual_Key = Data.Variables.Virtual_Key.D;
			}
			else if (name == Hidden_Strings.Get(732))
			{
				virtual_Key = Data.Variables.Virtual_Key.E;
			}
			else if (name == Hidden_Strings.Get(744))
			{
				virtual_Key = Data.Variables.Virtual_Key.F;
			}
			else if (name == Hidden_Strings.Get(756))
			{
				virtual_Key = Data.Variables.Virtual_Key.G;
			}
			else if (name == Hidden_Strings.Get(768))
			{
				virtual_Key = Data.Variables.Virtual_Key.H;
			}
			else if (name == Hidden_Strings.Get(780))
			{
				virtual_Key = Data.Variables.Virtual_Key.I;
			}
			else if (name == Hidden_Strings.Get(792))
			{
				virtual_Key = Data.Variables.Virtual_Key.J;
			}
			else if (name == Hidden_Strings.Get(804))
			{
				virtual_Key = Data.Variables.Virtual_Key.K;
			}
			else if (name == Hidden_Strings.Get(816))
			{
				virtual_Key = Data.Variables.Virtual_Key.L;
			}
			else if (name == Hidden_Strings.Get(828))
			{
				virtual_Key = Data.Variables.Virtual_Key.M;
			}
			else if (name == Hidden_Strings.Get(840))
			{
				virtual_Key = Data.Variables.Virtual_Key.N;
			}
			else if (name == Hidden_Strings.Get(852))
			{
				virtual_Key = Data.Variables.Virtual_Key.O;
			}
			else if (name == Hidden_Strings.Get(864))
			{
				virtual_Key = Data.Variables.Virtual_Key.P;
			}
			else if (name == Hidden_Strings.Get(876))
			{
				virtual_Key = Data.Variables.Virtual_Key.Q;
			}
			else if (name == Hidden_Strings.Get(888))
			{
				virtual_Key = Data.Variables.Virtual_Key.R;
			}
			else if (name == Hidden_Strings.Get(900))
			{
				virtual_Key = Data.Variables.Virtual_Key.S;
			}
			else if (name == Hidden_Strings.Get(912))
			{
				virtual_Key = Data.Variables.Virtual_Key.T;
			}
			else if (name == Hidden_Strings.Get(924))
			{
				virtual_Key = Data.Variables.Virtual_Key.U;
			}
			else if (name == Hidden_Strings.Get(936))
			{
				virtual_Key = Data.Variables.Virtual_Key.V;
			}
			else if (name == Hidden_Strings.Get(948))
			{
				virtual_Key = Data.Variables.Virtual_Key.W;
			}
			else if (name == Hidden_Strings.Get(960))
			{
				virtual_Key = Data.Variables.Virtual_Key.X;
			}
			else if (name == Hidden_Strings.Get(972))
			{
				virtual_Key = Data.Variables.Virtual_Key.Y;
			}
			else if (name == Hidden_Strings.Get(984))
			{
				virtual_Key = Data.Variables.Virtual_Key.Z;
			}
			// The list holds the enum's integer value, not the enum itself. Unticking the box
			// matched to C removes Convert.ToInt32(Virtual_Key.C).
			Data.Curr_State._Disable_AZ_List.Remove(Convert.ToInt32(virtual_Key));
			// Worked case: with all 26 boxes ticked, unticking C removes C's code and clears this
			// flag, then unticks the select-all box. That box's handler sees the flag false and
			// returns, so 25 letters stay ticked and only C leaves the list.
			Data.Curr_State._Is_Unselect_All_AZ = false;
			// If the select-all box is already unticked, this assignment changes nothing and
			// raises no Unchecked event.
			this.chkSelect_All_AZ.IsChecked = false;
		}

		/// <summary>
		/// Ticks every letter box. Each box whose state changes raises its own Checked event, and
		/// boxes that are already ticked raise none.
		/// </summary>
		private void ChkSelect_All_AZ_Checked(object sender, RoutedEventArgs e)
		{
			this.chkA.IsChecked = true;
			this.chkB.IsChecked = true;
			this.chkC.IsChecked = true;
			this.chkD.IsChecked = true;
			this.chkE.IsChecked = true;
			this.chkF.IsChecked = true;
			this.chkG.IsChecked = true;
			this.chkH.IsChecked = true;
			this.chkI.IsChecked = true;
			this.chkJ.IsChecked = true;
			this.chkK.IsChecked = true;
			this.chkL.IsChecked = true;
			this.chkM.IsChecked = true;
			this.chkN.IsChecked = true;
			this.chkO.IsChecked = true;
			this.chkP.IsChecked = true;
			this.chkQ.IsChecked = true;
			this.chkR.IsChecked = true;
			this.chkS.IsChecked = true;
			this.chkT.IsChecked = true;
			this.chkU.IsChecked = true;
			this.chkV.IsChecked = true;
			this.chkW.IsChecked = true;
			this.chkX.IsChecked = true;
			this.chkY.IsChecked = true;
			this.chkZ.IsChecked = true;
			// Arms ChkSelect_All_AZ_Unchecked, so a later user untick of the select-all box clears
			// the whole letter group.
			Data.Curr_State._Is_Unselect_All_AZ = true;
		}

		private void ChkSelect_All_AZ_Unchecked(object sender, RoutedEventArgs e)
		{
			// The guard tells a user's untick of this box apart from one caused by unticking a
			// single letter. ChkA_Unchecked clears the flag before it unticks this box, so that
			// call returns here and the other letters stay ticked. The check runs only once, at
			// entry. Each letter untick below runs ChkA_Unchecked, which clears the flag again,
			// but the loop still clears all 26.
			if (!Data.Curr_State._Is_Unselect_All_AZ)
			{
				return;
			}
			// Each assignment that changes a value runs ChkA_Unchecked for that letter, and that
			// handler removes the key from _Disable_AZ_List. The list stays in step with the boxes
			// without being cleared here directly.
			this.chkA.IsChecked = false;
			this.chkB.IsChecked = false;
			this.chkC.IsChecked = false;
			this.chkD.IsChecked = false;
			this.chkE.IsChecked = false;
			this.chkF.IsChecked = false;
			this.chkG.IsChecked = false;
			this.chkH.IsChecked = false;
			this.chkI.IsChecked = false;
			this.chkJ.IsChecked = false;
			this.chkK.IsChecked = false;
			this.chkL.IsChecked = false;
			this.chkM.IsChecked = false;
			this.chkN.IsChecked = false;
			this.chkO.IsChecked = false;
			this.chkP.IsChecked = false;
			this.chkQ.IsChecked = false;
			this.chkR.IsChecked = false;
			this.chkS.IsChecked = false;
			this.chkT.IsChecked = false;
			this.chkU.IsChecked = false;
			this.chkV.IsChecked = false;
			this.chkW.IsChecked = false;
			this.chkX.IsChecked = false;
			this.chkY.IsChecked = false;
			this.chkZ.IsChecked = false;
		}

		/// <summary>
		/// Runs when a number-row or keypad box is ticked and adds its key code to
		/// _Disable_Num_List. Twenty box names map onto Num0 to Num9 and KeyPad0 to KeyPad9,
		/// matched by Name the same way as the letters.
		/// </summary>
		private void ChkNum0_Checked(object sender, RoutedEventArgs e)
		{
			Data.Variables.Virtual_Key virtual_Key = Data.Variables.Virtual_Key.A;
			// Same cast rule as the letter handler: the sender must be a CheckBox.
			string name = ((CheckBox)sender).Name;
			if (name == Hidden_Strings.Get(996))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num0;
			}
			else if (name == Hidden_Strings.Get(1014))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num1;
			}
			else if (name == Hidden_Strings.Get(1032))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num2;
			}
			else if (name == Hidden_Strings.Get(1050))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num3;
			}
			else if (name == Hidden_Strings.Get(1068))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num4;
			}
			else if (name == Hidden_Strings.Get(1086))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num5;
			}
			else if (name == Hidden_Strings.Get(1104))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num6;
			}
			else if (name == Hidden_Strings.Get(1122))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num7;
			}
			else if (name == Hidden_Strings.Get(1140))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num8;
			}
			else if (name == Hidden_Strings.Get(1158))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num9;
			}
			else if (name == Hidden_Strings.Get(1176))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad0;
			}
			else if (name == Hidden_Strings.Get(1200))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad1;
			}
			else if (name == Hidden_Strings.Get(1224))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad2;
			}
			else if (name == Hidden_Strings.Get(1248))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad3;
			}
			else if (name == Hidden_Strings.Get(1272))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad4;
			}
			else if (name == Hidden_Strings.Get(1296))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad5;
			}
			else if (name == Hidden_Strings.Get(1320))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad6;
			}
			else if (name == Hidden_Strings.Get(1344))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad7;
			}
			else if (name == Hidden_Strings.Get(1368))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad8;
			}
			else if (name == Hidden_Strings.Get(1392))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad9;
			}
			// The Contains check keeps each code in the list at most once, even if this handler
			// runs more than once for the same box.
			if (!Data.Curr_State._Disable_Num_List.Contains(Convert.ToInt32(virtual_Key)))
			{
				Data.Curr_State._Disable_Num_List.Add(Convert.ToInt32(virtual_Key));
			}
		}

		/// <summary>
		/// Mirror of ChkNum0_Checked. It uses the same Name-to-key mapping, then removes the code,
		/// clears _Is_Unselect_All_Num and unticks the select-all number box.
		/// </summary>
		private void ChkNum0_Unchecked(object sender, RoutedEventArgs e)
		{
			Data.Variables.Virtual_Key virtual_Key = Data.Variables.Virtual_Key.A;
			string name = ((CheckBox)sender).Name;
			if (name == Hidden_Strings.Get(996))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num0;
			}
			else if (name == Hidden_Strings.Get(1014))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num1;
			}
			else if (name == Hidden_Strings.Get(1032))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num2;
			}
			else if (name == Hidden_Strings.Get(1050))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num3;
			}
			else if (name == Hidden_Strings.Get(1068))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num4;
			}
			else if (name == Hidden_Strings.Get(1086))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num5;
			}
			else if (name == Hidden_Strings.Get(1104))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num6;
			}
			else if (name == Hidden_Strings.Get(1122))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num7;
			}
			else if (name == Hidden_Strings.Get(1140))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num8;
			}
			else if (name == Hidden_Strings.Get(1158))
			{
				virtual_Key = Data.Variables.Virtual_Key.Num9;
			}
			else if (name == Hidden_Strings.Get(1176))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad0;
			}
			else if (name == Hidden_Strings.Get(1200))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad1;
			}
			else if (name == Hidden_Strings.Get(1224))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad2;
			}
			else if (name == Hidden_Strings.Get(1248))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad3;
			}
			else if (name == Hidden_Strings.Get(1272))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad4;
			}
			else if (name == Hidden_Strings.Get(1296))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad5;
			}
			else if (name == Hidden_Strings.Get(1320))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad6;
			}
			else if (name == Hidden_Strings.Get(1344))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad7;
			}
			else if (name == Hidden_Strings.Get(1368))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad8;
			}
			else if (name == Hidden_Strings.Get(1392))
			{
				virtual_Key = Data.Variables.Virtual_Key.KeyPad9;
			}
			// Removes by the same integer value that ChkNum0_Checked added, so a tick followed by
			// an untick leaves the list as it was.
			Data.Curr_State._Disable_Num_List.Remove(Convert.ToInt32(virtual_Key));
			// The flag must be false before the select-all box is unticked on the next line. Its
			// handler then returns at once and the other nineteen number boxes keep their state.
			Data.Curr_State._Is_Unselect_All_Num = false;
			this.chkSelect_All_Num.IsChecked = false;
		}

		/// <summary>
		/// Ticks all twenty number and keypad boxes. Each box that changes raises its Checked
		/// event, and boxes that are already ticked raise nothing.
		/// </summary>
		private void ChkSelect_All_Num_Checked(object sender, RoutedEventArgs e)
		{
			this.chkNum0.IsChecked = true;
			this.chkNum1.IsChecked = true;
			this.chkNum2.IsChecked = true;
			this.chkNum3.IsChecked = true;
			this.chkNum4.IsChecked = true;
			this.chkNum5.IsChecked = true;
			this.chkNum6.IsChecked = true;
			this.chkNum7.IsChecked = true;
			this.chkNum8.IsChecked = true;
			this.chkNum9.IsChecked = true;
			this.chkKeyPad0.IsChecked = true;
			this.chkKeyPad1.IsChecked = true;
			this.chkKeyPad2.IsChecked = true;
			this.chkKeyPad3.IsChecked = true;
			this.chkKeyPad4.IsChecked = true;
			this.chkKeyPad5.IsChecked = true;
			this.chkKeyPad6.IsChecked = true;
			this.chkKeyPad7.IsChecked = true;
			this.chkKeyPad8.IsChecked = true;
			this.chkKeyPad9.IsChecked = true;
			// Set after the boxes are ticked. A user untick of the select-all number box then
			// clears the whole group through ChkSelect_All_Num_Unchecked, instead of stopping at
			// its guard.
			Data.Curr_State._Is_Unselect_All_Num = true;
		}

		private void ChkSelect_All_Num_Unchecked(object sender, RoutedEventArgs e)
		{
			// The flag is read once, on entry. The first box unticked below clears it through
			// ChkNum0_Unchecked, but the remaining 19 assignments still run.
			if (!Data.Curr_State._Is_Unselect_All_Num)
			{
				return;
			}
			// Each assignment that changes a value runs ChkNum0_Unchecked, and that handler removes
			// the key from _Disable_Num_List. Boxes that are already unticked raise no event.
			this.chkNum0.IsChecked = false;
			this.chkNum1.IsChecked = false;
			this.chkNum2.IsChecked = false;
			this.chkNum3.IsChecked = false;
			this.chkNum4.IsChecked = false;
			this.chkNum5.IsChecked = false;
			this.chkNum6.IsChecked = false;
			this.chkNum7.IsChecked = false;
			this.chkNum8.IsChecked = false;
			this.chkNum9.IsChecked = false;
			this.chkKeyPad0.IsChecked = false;
			this.chkKeyPad1.IsChecked = false;
			this.chkKeyPad2.IsChecked = false;
			this.chkKeyPad3.IsChecked = false;
			this.chkKeyPad4.IsChecked = false;
			this.chkKeyPad5.IsChecked = false;
			this.chkKeyPad6.IsChecked = false;
			this.chkKeyPad7.IsChecked = false;
			this.chkKeyPad8.IsChecked = false;
			this.chkKeyPad9.IsChecked = false;
		}
	}
}
