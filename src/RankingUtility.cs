/*
 * Wraps leaderboard access through Unity's Social API on Google Play Games. Auth signs the local
 * user in and, on success, loads the leaderboard to pass the player's rank to CallbackRanking.
 * ReportScore and ShowLeaderboardUI do nothing until that sign-in has succeeded.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;

// ランキングに関わるUTILITYクラスです

public class RankingUtility
{
    // プロパティ
    static bool _IsSucceed = false;
    /// <summary>
    /// This is a single delegate property: callers may combine handlers with +=, and it may be
    /// null, which both loaders check.
    /// </summary>
    public static System.Action<int> CallbackRanking { get; set; }

    // 静的メソッド場所
	public static void Auth()
	{
        // プラットフォームを有効化
        GooglePlayGames.PlayGamesPlatform.Activate();
        // 自動ログイン機構があるため、ログイン処理は通常ゲームを始めた時にしか呼ばれません。
        UnityEngine.Social.localUser.Authenticate
            (new System.Action<bool>((bool success) =>
            {
                if (success)
                {
                    // Set only on success; a failed sign-in leaves it false, and nothing here
                    // retries.
                    _IsSucceed = true;
                    // 成功した場合
                    ILeaderboard lb = Social.CreateLeaderboard();
                    lb.id = Define.RANKING_ID;
                    lb.LoadScores(new System.Action<bool>((bool result) =>
                    {
                        if (result && CallbackRanking != null)
                            CallbackRanking(lb.localUserScore.rank);
                    })
                    );
                }
            }));
    }

    //　ランキング表示シーンを呼ぶ。認証が成功していないと呼ばない。
    public static void ShowLeaderboardUI()
    {
        if (_IsSucceed)
            UnityEngine.Social.ShowLeaderboardUI();
    }

    // スコアを送信し終わった時に順位を返させる
    public static void ReportScore(long score)
    {
        if (_IsSucceed)
        {
            // スコアを登録
            Social.ReportScore(score, Define.RANKING_ID, new System.Action<bool>((bool success) =>
            {
                // The scores are reloaded whatever the report's success flag was, and the rank
                // from that reload is passed to CallbackRanking.
                ILeaderboard lb = Social.CreateLeaderboard();
                lb.id = Define.RANKING_ID;
                // スコアのロード、これをしないと順位を取れない
                lb.LoadScores(new System.Action<bool>((bool result) =>
                    {
                        if (result && CallbackRanking != null)
                            CallbackRanking(lb.localUserScore.rank);
                    })
                );
            })
            );
        }
    }
}
