/*
 * Checks a folder given by the caller for password files and, on success, stores a
 * SerialPasswordData in the DataManager singleton. Execute first looks for a master password file.
 * If it is there, CertifyMasterPassword derives serial numbers from the other .nc file names and
 * either takes the only one or lets the user pick one. Otherwise ReadPasswordFile loads and
 * validates the password file, and Execute either accepts it directly or keeps asking for the
 * password. An exception inside Execute's try block shows an unknown-error popup and yields Fail.
 */
using System;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;

namespace LansaNo.AldaVik.Function
{

	/// <summary>
	/// FN06 AE[hftB
	/// </summary>
	public class FN06_CheckPasswordNameCardFileFunction : FN00_FunctionBase
	{

		/// <summary>
		/// RXgN^
		/// </summary>
		public FN06_CheckPasswordNameCardFileFunction()
			: base()
		{

		}

		/// <param name="args">0: `tHH̃pX</param>
		public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
		{
			// }[W[
			DataManager dataManager = DataManager.Instance;

			// 1 = pX + ̃pX
			if (args.Length != 1 || !(args[0] is string))
			{
				// Thrown before the try block, so a bad argument reaches the caller instead of the
				// unknown-error popup.
				throw new ArgumentException();
			}

			// `tHH̃pX
			string fullPath = args[0] as string;
			// Stays Unknown until a correct password is entered, which is what keeps the dialog
			// loop running.
			FunctionResult result = FunctionResult.Unknown;

			try
			{
				string pathOfMasterPassword = Path.Combine(fullPath, "PITREC_Master_password.nc");
				// The master password file takes priority, so the plain password file is not read
				// when both exist.
				if (File.Exists(pathOfMasterPassword))
				{
					// }X^[pXt@Cp؂
					return CertifyMasterPassword(mainForm, fullPath);
				}

				// pXt@Cǂݍ
				SerialPasswordData serialPasswordData = ReadPasswordFile(mainForm, fullPath);
				// Null covers a missing file, a read failure and failed validation; the first two
				// have already shown a message, but failed validation returns Cancel with no
				// message.
				if (serialPasswordData == null)
				{
					return FunctionResult.Cancel;
				}

				// pX}[N0͖̂pX͂Kv
				if (serialPasswordData.PasswordMark == 0)
				{
					// Mark 0 means no password is needed, so the data is stored without a prompt.
					dataManager.SerialPasswordData = serialPasswordData;
					return FunctionResult.Success;
				}

				// f[^Ǎݎs܂Ń[v
				// [U[ɑ΂ă_CAO\
				using (UI06_ConfirmPasswordPopup popup = new UI06_ConfirmPasswordPopup())
				{
					System.Windows.Forms.DialogResult dr;
					// The same popup is shown again after each wrong password until a match or a
					// non-OK result.
					while (result == FunctionResult.Unknown)
					{
						dr = popup.ShowDialog(mainForm);
						// [UɃLZ邽NZ
						if (dr != System.Windows.Forms.DialogResult.OK)
						{
							return FunctionResult.Cancel;
						}

						// Reaching here implies mark 1, so Password already matched the digit
						// pattern in ReadPasswordFile; the comparison is exact and case-sensitive.
						if (serialPasswordData.Password.Equals(popup.InputPassword))
						{
							dataManager.SerialPasswordData = serialPasswordData;
							result = FunctionResult.Success;
						}
						else
						{
							UI02_MessagePopup.ShowMW13_PasswordIncorrect(mainForm);
						}
					}
				}
			}
			catch (Exception)
			{
				// Also catches exceptions from the dialogs and from CertifyMasterPassword.
				UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
				return FunctionResult.Fail;
			}

			return result;
		}

		/// <summary>
		/// pXt@Cǂݍ
		/// </summary>
		private SerialPasswordData ReadPasswordFile(UI01_MainForm mainForm, string folderName)
		{

			SerialPasswordData data;

			string path = Path.Combine(folderName, "PITREC_password.nc");

			if (!File.Exists(path))
			{
				UI02_MessagePopup.ShowMW02_PasswordFileNotFound(mainForm, Path.GetFileName(folderName));
				return null;
			}
			try
			{
				using (IO06_PasswordFileReader reader = new IO06_PasswordFileReader(path))
				{
					data = reader.Read();
				}
			}
			catch (Exception)
			{
				UI02_MessagePopup.ShowME01_ExpandNameCardFailed(mainForm);
				return null;
			}

			if (String.IsNullOrEmpty(data.SerialNumber))
			{
				return null;
			}

			if (data.PasswordMark != 1 && data.PasswordMark != 0)
			{
				return null;
			}

			// With mark 1 the password must be 4 to 16 ASCII digits, so "1234" passes while "123"
			// and "12a4" fail.
			if (data.PasswordMark == 1 && !System.Text.RegularExpressions.Regex.IsMatch(data.Password, "^[0-9]{4,16}$"))
			{
				return null;
			}


			return data;
		}

		/// <summary>
		/// }X^[pXt@Cp؂s
		/// </summary>
		private FunctionResult CertifyMasterPassword(UI01_MainForm mainForm, string folderName)
		{
			// }X^[ȊŐ擾ł͂Ȃpƃt@CYB

			// HOӖ[epXt@Cꗗ쐬
			string[] files = Directory.GetFiles(folderName, "*.nc", SearchOption.TopDirectoryOnly);
			FunctionResult result;
			System.Collections.Generic.List<string> serialNumberTable = new System.Collections.Generic.List<string>();

			// FileCObNZbg
			string fileUpper;
			// NZbg̐؂ʒu
			int sepaPos;
			// Xtensionő؂ʒu
			int extPos;
			// ^ꕔC҂NZbgԍɂ
			string serialNumber;

			foreach (string file in files)
			{
				// Upper-casing makes the exclusion checks case-insensitive and leaves the
				// extracted serial numbers upper-case.
				fileUpper = Path.GetFileName(file).ToUpper();

				// HOӖ[epXt@C͖
				if (fileUpper != "PITREC_password.nc".ToUpper()
					&& fileUpper != "PITREC_Master_password.nc".ToUpper()
					&& fileUpper != "mylist.nc".ToUpper()
					&& fileUpper != "bookmark.nc".ToUpper())
				{

					// oSɐ؂ʒuTČ
					sepaPos = fileUpper.IndexOf('_');
					if (0 <= sepaPos)
					{

						// LXe̍ŏõCfbNXTČ
						extPos = fileUpper.IndexOf('.', sepaPos);
						if (0 <= extPos)
						{
							// Takes the text between the first underscore and the next dot, so
							// "card_ab12.nc" gives "AB12" and "A_B_C.NC" gives "B_C".
							serialNumber = fileUpper.Substring(sepaPos + 1, extPos - sepaPos - 1);
							// Several files that share one serial number produce a single entry.
							if (!serialNumberTable.Contains(serialNumber))
							{
								serialNumberTable.Add(serialNumber);
							}
						}
					}
				}

			}

			// pXpdfolder2 𐶐`
			System.Collections.Generic.List<SerialPasswordData> serialPasswordDataList = new System.Collections.Generic.List<SerialPasswordData>();
			foreach (string serialNumberStr in serialNumberTable)
			{
				// gpXŏȂ̂Ȃpϊ
				SerialPasswordData data = new SerialPasswordData();
				// Entries get an empty password and mark 0, so the master path never asks for a
				// password.
				data.SerialNumber = serialNumberStr;
				data.Password = string.Empty;
				data.PasswordMark = 0;
				serialPasswordDataList.Add(data);

			}

			if (serialPasswordDataList.Count == 0)
			{	// pXt@C1Ȃ̏ꍇ
				UI02_MessagePopup.ShowMW01_NameCardFileNotFound(mainForm, Path.GetFileName(folderName));
				result = FunctionResult.Cancel;
			}
			else if (serialPasswordDataList.Count == 1)
			{
				// {́Aʂ1݂̂̂Ƃ
				DataManager.Instance.SerialPasswordData = serialPasswordDataList[0];
				result = FunctionResult.Success;
			}
			else
			{
				// pXt@C2ȏꍇ
				// VAԍXgZbg

				// SVAԍxg\|bvAbvbZ
				UI20_SelectSerialNumberPopup popup = new UI20_SelectSerialNumberPopup();
				popup.SerialNumberList = serialPasswordDataList;

				// VAԍI
				if (popup.ShowDialog(mainForm) == System.Windows.Forms.DialogResult.Cancel)
				{
					result = FunctionResult.Cancel;
				}
				else
				{
					DataManager.Instance.SerialPasswordData = popup.SelectedSerialNumber;
					result = FunctionResult.Success;
				}
				popup.Dispose();
			}
			return result;
		}

	}
}
