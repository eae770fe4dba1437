/*
 * A gameplay overlay panel that looks up a touch button and an fps text in DoStart, and refreshes
 * that text's localized label whenever the language changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FenvaNix
{
	public class GamingPanel : WPanel
	{
		private Button _touch_button;
		private Text _fps_text;

		//-------------------- 方法 --------------------
		public GamingPanel()
			:base ("gaming_panel")
		{
		}

		public override void DoStart()
		{
			base.DoStart();
			this._touch_button = GetComponentInNode<Button>("Button_TouchRect");
			_fps_text = GetComponentInNode<Text> ("Text_fps");
		}

		public override void UpdateLanguage (SystemLanguage currentLanguage)
		{
			base.UpdateLanguage (currentLanguage);
			// This depends on DoStart having run first, since _fps_text is assigned there.
			this._fps_text.text = WTools.GetLanguageText(Config.languageType.fps, WEntry.instance.config.currentLanguage);
		}
	}
}
