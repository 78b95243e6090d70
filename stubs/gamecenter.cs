// Stand-in for the leaderboard and achievements service, kept in memory while the program runs.
using UnityEngine;
using System.Collections.Generic;

public class gamecenter : MonoBehaviour {
	
	public static gamecenter	Instance;
	
	public const string			PLAYER = "me";
	// best score of each player on GPGSIds.leaderboard_top_score
	public static Dictionary<string, int>	m_dicScore = new Dictionary<string, int>();
	public static HashSet<string>			m_setAchive = new HashSet<string>();
	
	static readonly string[] ACHIVE = {
		GPGSIds.achievement_challenge_hero_rank_c,
		GPGSIds.achievement_challenge_hero_rank_b,
		GPGSIds.achievement_challenge_hero_rank_a,
		GPGSIds.achievement_challenge_hero_rank_s,
		GPGSIds.achievement_challenge_rank_super_hero,
	};
	
	void Awake(){
		Instance = this;
	}
	
	public void SetLeaderBoard(int iType, int iScore){
		int iBest;
		if(iType == 0 && (!m_dicScore.TryGetValue(PLAYER, out iBest) || iBest < iScore))
			m_dicScore[PLAYER] = iScore;
	}
	
	public void SetAchive(int iType){
		if(m_setAchive.Add(ACHIVE[iType]))
			Debug.Log("gamecenter: achievement " + ACHIVE[iType]);
	}
	
	List<KeyValuePair<string, int>> Board(){
		List<KeyValuePair<string, int>> board = new List<KeyValuePair<string, int>>(m_dicScore);
		board.Sort((a, b) => b.Value.CompareTo(a.Value));
		return board;
	}
	
	public void GetRankFromGamecenter(){
		List<KeyValuePair<string, int>> board = Board();
		if(board.Count == 0)
			return;
		global.strSuperHeroName = board[0].Key;
		global.iSuperHeroTopScore = board[0].Value;
		global.iMyRank = board.FindIndex(p => p.Key == PLAYER) + 1;
	}
	
	public void ClickLeaderBoard(){
		List<KeyValuePair<string, int>> board = Board();
		Debug.Log("gamecenter: " + GPGSIds.leaderboard_top_score);
		for(int i=0; i<board.Count; i++)
			Debug.Log(string.Format("{0}. {1} {2:N0}", i + 1, board[i].Key, board[i].Value));
	}
}
