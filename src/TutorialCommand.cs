/*
 * Defines the tutorial script as static lists of steps that TutorialManager plays in order, one
 * step at a time. Each Data pairs a command with a boxed parameter whose runtime type has to match
 * the cast ExecCommand applies for that command: an int text index, float seconds, a Type, a bool,
 * a Button or an int amount. Type picks which list is played. A ChangeTable step at the end of a
 * list chains to the next one: Splash, then PreGame, then Tap, then Shot, then Result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCommand
{
    /// <summary>
    /// Some commands finish within the frame after they run (TextHide, ChangeTable, Pause, Save,
    /// ShowAd). Others wait for the text panel, a timer, the ball's body or an IsEndAction flag set
    /// elsewhere.
    /// </summary>
    public enum Cmd
    {
        Text,
        TextTap,
        TextTapOnly,
        TextTapAll,
        TextHide,

        HideSplash,
        ChangeTable,

        TapScreen,
        TapButton,
        Reflection,
        Pause,

        WaitShot,
        WaitResult,
        Point,
        PowerUp,

        Save,
        ShowAd,

        Wait,
    }

    /// <summary>
    /// ExecCommand maps each value except None to one list and one text array. None loads no step.
    /// </summary>
    public enum Type
    {
        None,
        Splash,
        PreGame,
        Tap,
        Shot,
        Result,
        Result2,
        Boss,
    }

    /// <summary>
    /// Used as the parameter of TapButton steps. TutorialManager.IsTapButton compares it with the
    /// button being pressed.
    /// </summary>
    public enum Button
    {
        None,
        Shop,
        Back,
        Retry,
    }

    /// <summary>
    /// Param stays null for commands that take none. A float step such as Wait needs a float
    /// literal like 0.5f, because ExecCommand unboxes with (float), and a boxed int would throw.
    /// </summary>
    public class Data
    {
        public Cmd Command;
        public object Param;
    }

    /// <summary>
    /// Params 0 to 6 index TutorialMessage.Text0. The splash then fades out over 1 second, and the
    /// ChangeTable step moves playback to Tutorial1.
    /// </summary>
    public static List<Data> Tutorial0 = new List<Data>()
    {
        new Data(){Command = Cmd.TextTap,Param = 0},
        new Data(){Command = Cmd.TextTap,Param = 1},
        new Data(){Command = Cmd.TextTap,Param = 2},
        new Data(){Command = Cmd.TextTap,Param = 3},
        new Data(){Command = Cmd.TextTap,Param = 4},
        new Data(){Command = Cmd.TextTap,Param = 5},
        new Data(){Command = Cmd.TextTap,Param = 6},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.HideSplash,Param = 1.0f},
        new Data(){Command = Cmd.ChangeTable,Param = Type.PreGame},
    };

    public static List<Data> Tutorial1 = new List<Data>()
    {
        new Data(){Command = Cmd.Wait,Param = 0.5f},
        new Data(){Command = Cmd.TextTap,Param = 0},
        new Data(){Command = Cmd.TextTap,Param = 1},
        new Data(){Command = Cmd.TextTap,Param = 2},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.ChangeTable,Param = Type.Tap},
    };

    public static List<Data> Tutorial2 = new List<Data>()
    {
        new Data(){Command = Cmd.TapScreen},
        new Data(){Command = Cmd.Reflection},
        new Data(){Command = Cmd.Pause,Param = true},
        new Data(){Command = Cmd.TextTap,Param = 0},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.TapScreen},
        new Data(){Command = Cmd.Pause,Param = false},
        new Data(){Command = Cmd.ChangeTable,Param = Type.Shot},
    };

    /// <summary>
    /// ExecCommand waits on IsEndAction for both WaitShot steps and does not read their bool
    /// parameter.
    /// </summary>
    public static List<Data> Tutorial3 = new List<Data>()
    {
        new Data(){Command = Cmd.WaitShot,Param = true},
        new Data(){Command = Cmd.TextTap,Param = 0},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.WaitShot,Param = false},
        new Data(){Command = Cmd.ChangeTable,Param = Type.Result},
    };

    /// <summary>
    /// Save comes first so that a restart resumes at the Result2 table, which is case 2 in
    /// TutorialManager.Start. Point runs only after ShowAd and a short wait.
    /// </summary>
    public static List<Data> Tutorial4 = new List<Data>()
    {
        new Data(){Command = Cmd.WaitResult,Param = 1},
        new Data(){Command = Cmd.Save,Param = 2},
        new Data(){Command = Cmd.TextTap,Param = 0},
        new Data(){Command = Cmd.TextTap,Param = 1},
        new Data(){Command = Cmd.TextTap,Param = 2},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.ShowAd},
        new Data(){Command = Cmd.Wait,Param = 0.5f},
        new Data(){Command = Cmd.Point,Param = 1000},
        new Data(){Command = Cmd.Wait,Param = 0.5f},
        new Data(){Command = Cmd.TapButton,Param = Button.Shop},
        new Data(){Command = Cmd.TextTap,Param = 3},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.PowerUp,Param = 5},
        new Data(){Command = Cmd.TapButton,Param = Button.Back},
        new Data(){Command = Cmd.TapButton,Param = Button.Retry},
    };

    /// <summary>
    /// Saves Define.TUTORIAL_LAST_NO, which Start in TutorialManager does not match. The list has
    /// no ChangeTable, so after ShowAd the next fetch runs past the end and playback stops.
    /// </summary>
    public static List<Data> Tutorial5 = new List<Data>()
    {
        new Data(){Command = Cmd.WaitResult,Param = 2},
        new Data(){Command = Cmd.Save,Param = Define.TUTORIAL_LAST_NO},
        new Data(){Command = Cmd.TextTap,Param = 0},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.ShowAd},
    };

    /// <summary>
    /// TextTapAll takes no index. It plays every line of TutorialMessage.TextBoss for the index
    /// passed to RunBoss.
    /// </summary>
    public static List<Data> Boss = new List<Data>()
    {
        new Data(){Command = Cmd.TextTapAll},
        new Data(){Command = Cmd.TextHide},
        new Data(){Command = Cmd.ShowAd},
    };
}
