/// <summary>
/// The menu cat's speech lines; one is picked at random. TextCN and TextTW hold the same lines.
/// </summary>
public static class MainCatTalkText
{
	public static string[] TextCN = {
		"今天也要背单字喵！",
		"每天练习一点点，英文就会进步喵～",
		"答错的单字会放进错误单字本喔！",
		"完成每日任务可以拿到猫金币喵！",
		"试试看拼字玩法吧！",
		"用猫金币可以解锁新的房子喵。",
	};

	public static string[] TextTW = {
		"今天也要背單字喵！",
		"每天練習一點點，英文就會進步喵～",
		"答錯的單字會放進錯誤單字本喔！",
		"完成每日任務可以拿到貓金幣喵！",
		"試試看拼字玩法吧！",
		"用貓金幣可以解鎖新的房子喵。",
	};
}
