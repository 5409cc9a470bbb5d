/*
 * Exposes a static on/off preference stored through DorbevoSettings under one key, passing false
 * as the getter's fallback value.
 */
using System.Windows.Forms;
using DorbevoSoftwareSolutions;

namespace Options
{
	internal class TargetTypedNewOption
	{
		/// <summary>
		/// Shared by getter and setter, so renaming it orphans saved values.
		/// </summary>
		private const string SettingKey = "use_target_typed_new";

		public static bool UseTargetTypedNew
		{
			get
			{
				return DorbevoSettings.GetSetting(SettingKey, false);
			}
			set
			{
				DorbevoSettings.SetSetting(SettingKey, value);
			}
		}

		public TargetTypedNewOption()
		{
		}
	}
}
