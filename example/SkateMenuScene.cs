// Scene 1 "MainMenu" of the skateboard game, built in code: Play with its loading screen, the options bar
// (sound toggle, more games), the quit dialog, and the intro conversation with its fade.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class SkateScenes
	{
		public static void MainMenu()
		{
			GameObject loading = Make("LoadingScreen");
			Add<GUITexture>(loading, t => t.texture = Texture("loading"));
			GameObject bar = Make("LoadingBarFG", loading);
			Add<GUITexture>(bar, t => t.texture = Texture("loadingbar"));
			// Play starts first, so a first launch saves Volume 1 before the sound button reads it.
			GameObject play = Make("Play");
			Add<playclick>(play, p => { p.LoadingScreen = loading; p.LoadingBarFG = bar; });

			GameObject options = Make("Options");
			GameObject open = Make("OptionsOpen", options), close = Inactive(Make("OptionsClose", options));
			Animator barAnim = Add<Animator>(options);
			Add<OptionsbarOpen>(options, o => { o.OptionbarAnim = barAnim; o.OpenButton = open; o.CloseButton = close; });
			GameObject on = Make("SoundOn", options), off = Inactive(Make("SoundOff", options));
			Add<soundOn>(on, s => { s.soundOff = off; s.bh = on; });
			Add<soundOff>(off, s => { s.soundOn = on; s.bg = off; });
			Add<more>(Make("More", options));

			GameObject quitMenu = Inactive(Make("QuitMenu"));
			Add<quitmenuBtn>(Make("QuitBtns", quitMenu), q => { q.Playbtn = play; q.Optionsbtn = options; });

			GameObject female = Make("Female1"), male = Make("Male1");
			Add<Animation>(female);
			Add<Female1Animations>(female, f => f.quitMenu = quitMenu);
			Add<Animation>(male);
			Add<Male1Animations>(male);
			GameObject maleBox = Inactive(Make("MaleDialogBox")), femaleBox = Inactive(Make("FemaleDialogBox"));
			GameObject maleText = Make("MaleText", maleBox);
			TextMesh maleMesh = Add<TextMesh>(maleText);
			Add<MaleDialogs>(maleText);
			TextMesh femaleMesh = Add<TextMesh>(Make("FemaleText", femaleBox));
			GameObject fade = Make("Fade");
			Add<GUITexture>(fade, t => t.texture = Texture("black"));
			FadeInOut fader = Add<FadeInOut>(fade);
			GameObject character = Inactive(Make("Character")), biker = Inactive(Make("Biker"));
			Add<dialogsComplete>(Make("Conversation"), d =>
			{
				d.MaleDialogBox = maleBox; d.FemaleDialogBox = femaleBox; d.maleTextMesh = maleMesh; d.femaleTextMesh = femaleMesh;
				d.Fade = fader; d.character = character; d.biker = biker;
			});
		}
	}
}
