/*
 * Builds per-round question sets for a vocabulary game from tab-separated text assets under
 * Resources/VocabularyData, and keeps a persistent list of missed words. VocabularyData fills
 * public lists: three parallel quiz lists (English, meaning, description) and two lists of extra
 * words that serve as wrong-answer choices or added questions. Most loaders clear these lists
 * first, so callers see only the result of the last load. In each row, column 0 holds the English
 * word; columns 3 and 4 are read when GameData.UserLanguage is "CN", and columns 1 and 2
 * otherwise. WrongWordData keeps the missed words in one static instance, ordered from oldest to
 * most recently missed, and saves and loads it as JSON in WrongWords.txt.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one round's words; each Load method picks rows from a Resources text asset or a word book
/// and overwrites the public lists.
/// </summary>
public class VocabularyData{

	/// <summary>
	/// Index i of EnglishList, ChineseList and DescriptionList describes the same word, so code
	/// that adds, removes or reorders must touch all three together. The two Other lists are
	/// parallel in the same way when both are filled; mission mode fills only OtherChineseList.
	/// </summary>
	public List<string> EnglishList=new List<string>();
	public List<string> ChineseList=new List<string>();
	public List<string> DescriptionList=new List<string>();
	public List<string> OtherEnglishList=new List<string>();
	public List<string> OtherChineseList=new List<string>();

	public VocabularyData(){
		
	}

	//讀取第chapter章page頁的CSV檔
	public void LoadPageChallengeData(){
		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		OtherEnglishList.Clear();
		OtherChineseList.Clear();

		// Reads asset chapter{GameData.Chapter}-{GameData.Page} and expects it to exist, since its
		// text is read directly.
		TextAsset csvData=Resources.Load("VocabularyData/chapter"+GameData.Chapter+"-"+GameData.Page,typeof(TextAsset)) as TextAsset;
		string TextData=csvData.text;
		Debug.Log ("讀取了第"+GameData.Chapter + "章&第" + GameData.Page +"頁的資料");
		string [] TextLines=TextData.Split ('\n');
		// The first 120 values from RandomTool.RandomNumber(200) are used as row indexes. Values
		// 0–29 pick quiz words and values 30–119 pick extra words, so the file needs a line at
		// every index those values reach, and each picked line needs the columns read for the
		// current language.
		int[] RandomNumbers=RandomTool.RandomNumber(200);
		int LineCount=30;
		//這邊讀取30個詞做蛋的題目
		for(int i=0;i<LineCount;i++){
			string [] tmp = TextLines [RandomNumbers[i]].Split ('\t');
			EnglishList.Add (tmp [0]);
			if (GameData.UserLanguage == "CN") {
				ChineseList.Add (tmp [3]);
				DescriptionList.Add (tmp [4]);
			} else {
				ChineseList.Add (tmp [1]);
				DescriptionList.Add (tmp [2]);
			}
		}

		//這邊讀剩下90個生字是要提供給搜尋生字練習加題用的list
		for(int i=LineCount;i<120;i++){
			string [] tmp = TextLines [RandomNumbers[i]].Split ('\t');
			OtherEnglishList.Add (tmp [0]);
			if (GameData.UserLanguage == "CN") {
				OtherChineseList.Add (tmp [3]);
			} else {
				OtherChineseList.Add (tmp [1]);
			}

		}

	}



	//讀取第chapter章第level與subLevel關的CSV檔(適用於挑戰模式中讀取當關的單字)
	public void LoadChallengeData(int Level,int SubLevel){
		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		OtherEnglishList.Clear();
		OtherChineseList.Clear();

		// The same scheme keyed by Level and SubLevel: values 0–19 give 20 quiz words and values
		// 20–89 give 70 extra words.
		TextAsset vocabularyData=Resources.Load("VocabularyData/chapter"+Level+"-"+SubLevel,typeof(TextAsset)) as TextAsset;
		string TextData=vocabularyData.text;
		string [] TextLines=TextData.Split ('\n');

		int[] RandomNumbers=RandomTool.RandomNumber(200);
		int LineCount=20;
		//這邊讀取20個詞做蛋的題目
		for(int i=0;i<LineCount;i++){
			string [] tmp = TextLines [RandomNumbers[i]].Split ('\t');
			EnglishList.Add (tmp [0]);
			if (GameData.UserLanguage == "CN") {
				ChineseList.Add (tmp [3]);
				DescriptionList.Add (tmp [4]);
			} else {
				ChineseList.Add (tmp [1]);
				DescriptionList.Add (tmp [2]);
			}
		}

		//這邊讀剩下70個生字是要提供給搜尋生字練習加題用的list
		for(int i=LineCount;i<90;i++){
			string [] tmp = TextLines [RandomNumbers[i]].Split ('\t');
			OtherEnglishList.Add (tmp [0]);
			if (GameData.UserLanguage == "CN") {
				OtherChineseList.Add (tmp [3]);
			} else {
				OtherChineseList.Add (tmp [1]);
			}
		}

	}


	/// <summary>
	/// Each file covers 20 stages of 10 rows. For example, stage 45 gives level 1+44/20=3 and area
	/// 44%20=4, so rows 40–49 of chapter{chapter}-3 become the quiz. Stage 20 gives level 1 and
	/// area 19, which selects rows 190–199.
	/// </summary>
	public void LoadData(int chapter, int stage){
		int level = 1 + (stage - 1) / 20;
		int area = (stage - 1) % 20;
		TextAsset csvData=Resources.Load("VocabularyData/chapter"+chapter+"-"+level,typeof(TextAsset)) as TextAsset;

		// If the asset is missing, nothing is cleared and the lists keep their previous contents.
		if (csvData != null) {
			string data = csvData.text;
			_LoadData (data,area);
		}
	}

	//讀取檔案~~~~~~~~~
	private void _LoadData(string TextData,int area){
		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		OtherEnglishList.Clear();
		OtherChineseList.Clear();
		//單子漢字作為分割依據
		string [] TextLines=TextData.Split ('\n');
		// A row with fewer than five cells is skipped, but it still counts toward i. The quiz
		// window area*10 to area*10+9 is therefore measured in raw line numbers, and every other
		// valid row becomes an extra word.
		for (int i = 0; i < TextLines.Length; i++) {
			string [] tmp = TextLines [i].Split ('\t');
			if (tmp.Length >= 5) {
				if (i >= area * 10 && i < (area + 1) * 10) {
					//放入資料
					EnglishList.Add (tmp [0]);
					if (GameData.UserLanguage == "CN") {
						ChineseList.Add (tmp [3]);
						DescriptionList.Add (tmp [4]);
					} else {
						ChineseList.Add (tmp [1]);
						DescriptionList.Add (tmp [2]);
					}
				} else {
					OtherEnglishList.Add (tmp [0]);
					if (GameData.UserLanguage == "CN") {
						OtherChineseList.Add (tmp [3]);
					} else {
						OtherChineseList.Add (tmp [1]);
					}
				}
			}
		}
		// Shuffles so the ten quiz words and the extras are not served in file order.
		ListRandomSet ();
	}

	/// <summary>
	/// Shuffles by repeatedly taking a random index and removing it. The same index is used in each
	/// parallel list, so rows stay aligned.
	/// </summary>
	private void ListRandomSet(){

		//隨機排序資料
		List<string> e=new List<string>();
		List<string> c=new List<string>();
		List<string> d=new List<string>();
		while (EnglishList.Count > 0) {
			int rr = Random.Range (0, EnglishList.Count);
			e.Add (EnglishList [rr]);
			c.Add (ChineseList [rr]);
			d.Add (DescriptionList [rr]);
			EnglishList.RemoveAt (rr);
			ChineseList.RemoveAt (rr);
			DescriptionList.RemoveAt (rr);
		}
		// The fields are replaced by new lists, and the old lists are left empty. Any reference to
		// the old lists taken before this call now sees an empty list.
		EnglishList = e;
		ChineseList = c;
		DescriptionList = d;
		List<string> e2=new List<string>();
		List<string> c2=new List<string>();
		while (OtherEnglishList.Count > 0) {
			int rr = Random.Range (0, OtherEnglishList.Count);
			e2.Add (OtherEnglishList [rr]);
			c2.Add (OtherChineseList [rr]);
			OtherEnglishList.RemoveAt (rr);
			OtherChineseList.RemoveAt (rr);
		}
		OtherEnglishList = e2;
		OtherChineseList = c2;
	}

	//讀取任務模式資料==================================================================
	public void LoadData_mission(int stage){//一個任務模式6關
		// Loads mission-{stage} for the quiz. Wrong-answer meanings come from other files chosen
		// below, and those files are loaded before the mission asset is checked.
		TextAsset vocabularyData = Resources.Load ("VocabularyData/mission-" + stage, typeof(TextAsset)) as TextAsset;
		Debug.Log ("MissionStage=" + stage );

		TextAsset wrongWordlevelData1 = null;
		TextAsset wrongWordlevelData2 = null;
		string wrongwordTextData;
		// Above stage 66, Unity's int Random.Range excludes its maximum, so the wrong words come
		// from chapter 4 or 5, page 1 to 4.
		if (stage > 66) {
			int chapterNum = Random.Range (4, 6);
			int stageNum = Random.Range (1, 5);
			Debug.Log ("WrongWordStageNum="+chapterNum+"-"+stageNum);

			wrongWordlevelData1 = Resources.Load ("VocabularyData/chapter"+chapterNum+"-"+stageNum, typeof(TextAsset)) as TextAsset;

			wrongwordTextData = wrongWordlevelData1.text;
		} else {
			// Picks the other two stages in the same group of three. Stage 7 gives (8%3=2)+6=8 and
			// (9%3=0→3)+6=9, so it uses mission-8 and mission-9. Stage 9 gives 7 and 8.
			int wrongWordStageNum = (stage + 1) % 3;
			if (wrongWordStageNum == 0) {
				wrongWordStageNum = 3;
			}
			wrongWordStageNum = wrongWordStageNum + (stage - 1) / 3 * 3;

			int wrongWordStageNum2 = (stage + 2) % 3;
			if (wrongWordStageNum2 == 0) {
				wrongWordStageNum2 = 3;
			}
			wrongWordStageNum2 = wrongWordStageNum2 + (stage - 1) / 3 * 3;

			wrongWordlevelData1 = Resources.Load ("VocabularyData/mission-" + wrongWordStageNum, typeof(TextAsset)) as TextAsset;
			wrongWordlevelData2 = Resources.Load ("VocabularyData/mission-" + wrongWordStageNum2, typeof(TextAsset)) as TextAsset;

			// Joining with a newline lets the rows of both files split as one list.
			wrongwordTextData = wrongWordlevelData1.text + '\n' + wrongWordlevelData2.text;
		}

		if (vocabularyData != null) {
			string TextData = vocabularyData.text;
			_LoadData_mission (TextData,wrongwordTextData);
		} else {
			Debug.Log ("無VocabularyData資料");
		}


	}
	//讀取檔案~~~~~~~~~~
	private void _LoadData_mission(string TextData,string WrongTextData){
		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		OtherEnglishList.Clear();
		OtherChineseList.Clear();
		//單字斷行當做分割依據
		string [] TextLines=TextData.Split ('\n');
		//把每一行分割的字母斷開(還原資料成ABCDE)
		List<string> Tab_cells = new List<string> ();
		// Every cell of every line is flattened into one sequence, so a row is rebuilt from
		// position alone.
		for (int i = 0; i < TextLines.Length; i++) {
			Tab_cells.AddRange (TextLines [i].Split ('\t'));
		}
		//把一欄的資料分類五個不同的輸出List
		List<string> tmp0 = new List<string> ();
		List<string> tmp1 = new List<string> ();
		List<string> tmp2 = new List<string> ();
		List<string> tmp3 = new List<string> ();
		List<string> tmp4 = new List<string> ();
		for (int i = 0; i < Tab_cells.Count; i++) {
			// Cell i goes to column i%5. Each line must contribute exactly five cells; a line with
			// more or fewer cells shifts every later row into the wrong columns.
			switch (i % 5) {
			case 0:
				tmp0.Add (Tab_cells [i]);
				break;
			case 1:
				tmp1.Add (Tab_cells [i]);
				break;
			case 2:
				tmp2.Add (Tab_cells [i]);
				break;
			case 3:
				tmp3.Add (Tab_cells [i]);
				break;
			case 4:
				tmp4.Add (Tab_cells [i]);
				break;
			}
		}
		//隨機產生不同的Index出現10次把對應的的List放進輸出List且把該列的index移除
		for (int i = 0; i < 10; i++) {
			int ran = Random.Range (0, tmp0.Count);
			EnglishList.Add (tmp0 [ran]);
			if (GameData.UserLanguage == "CN") {
				ChineseList.Add (tmp3 [ran]);
				DescriptionList.Add (tmp4 [ran]);
			}else {
				ChineseList.Add (tmp1 [ran]);
				DescriptionList.Add (tmp2 [ran]);
			}
			// Removing the same index from all five columns keeps them aligned and stops a row
			// from being drawn twice.
			tmp0.RemoveAt (ran);
			tmp1.RemoveAt (ran);
			tmp2.RemoveAt (ran);
			tmp3.RemoveAt (ran);
			tmp4.RemoveAt (ran);

		}




		//////////////////////////////
		//誤答區域+++++++++++++++++++
		//////////////////////////////
		string [] TextWrongtLines=WrongTextData.Split ('\n');
		Debug.Log ("WrongWordCount="+TextWrongtLines.Length);

		//用TAB把1個字母的資料切開
		List<string> Tab_cells2 = new List<string> ();
		for (int i = 0; i < TextWrongtLines.Length; i++) {
			Tab_cells2.AddRange (TextWrongtLines [i].Split ('\t'));
		}
		//把1列中的資料分類出來
		List<string> tmp11=new List<string >();
		// Only the meaning column is kept for wrong answers, so OtherEnglishList stays empty in
		// mission mode.
		if (GameData.UserLanguage == "CN") {
			//讀取中文
			for (int i = 0; i < Tab_cells2.Count; i++) {
				if (i % 5 == 3) {
					tmp11.Add (Tab_cells2 [i]);
				}
			}
		}else{
			//讀取非CN語系的中文
			for(int i=0;i<Tab_cells2.Count;i++){
				if(i%5==1){
					tmp11.Add (Tab_cells2 [i]);
				}
			}
		}

		//用Random隨機把子一個Randon出現的List輸出到OtherChineseList
		for(int i=0;i<30;i++){
			int ran=Random.Range (0,tmp11.Count);
			OtherChineseList.Add (tmp11 [ran]);
			tmp11.RemoveAt (ran);
		}
	}



	//讀取個人自訂單字庫===================================================================
	public void LoadData_CustomWord(){

		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		OtherEnglishList.Clear();
		OtherChineseList.Clear();

		//建立輸出匯入及輸出匯入原始List===============
		string[] inPutEL;
		string[] inPutCL;
		string[] inPutDL;
		Debug.Log ("LoadBook" + Main_CustomWord.CurBookNum);

		int WordCount = 0;
		// Book numbers 1–6 map to fixed word books. Book 7 selects one of eight user-created books
		// by Main_UserWord.BookNumber. Any other number leaves WordCount at 0, which yields an
		// empty quiz.
		switch (Main_CustomWord.CurBookNum) {
		case 1:
			WordCount = CustomWordData.CustomWord.EnglishList.Count;
			break;
		case 2:
			WordCount = WrongWordData.WrongWord.EnglishList.Count;
			break;
		case 3:
			WordCount = UserWordData1.UserWord1.EnglishList.Count;
			break;
		case 4:
			WordCount = UserWordData2.UserWord2.EnglishList.Count;
			break;
		case 5:
			WordCount = UserWordData3.UserWord3.EnglishList.Count;
			break;
		case 6:
			WordCount = UserWordData4.UserWord4.EnglishList.Count;
			break;
		case 7:
			switch (Main_UserWord.BookNumber) {
			case 1:
				WordCount = UserCreatWordData.CustomWord.EnglishList.Count;
				break;
			case 2:
				WordCount = UserCreatWordData2.CustomWord.EnglishList.Count;
				break;
			case 3:
				WordCount = UserCreatWordData3.CustomWord.EnglishList.Count;
				break;
			case 4:
				WordCount = UserCreatWordData4.CustomWord.EnglishList.Count;
				break;
			case 5:
				WordCount = UserCreatWordData5.CustomWord.EnglishList.Count;
				break;
			case 6:
				WordCount = UserCreatWordData6.CustomWord.EnglishList.Count;
				break;
			case 7:
				WordCount = UserCreatWordData7.CustomWord.EnglishList.Count;
				break;
			case 8:
				WordCount = UserCreatWordData8.CustomWord.EnglishList.Count;
				break;
			}
			break;
		}
		// The arrays are sized by the English list, so the meaning and description lists of the
		// chosen book must not be longer than it for CopyTo to fit.
		inPutEL = new string[WordCount];
		inPutCL = new string[WordCount];
		inPutDL = new string[WordCount];

		//建立匯入原始List======================
		switch(Main_CustomWord.CurBookNum){
		case 1:
			CustomWordData.CustomWord.EnglishList.CopyTo (inPutEL);
			CustomWordData.CustomWord.ChineseList.CopyTo (inPutCL);
			CustomWordData.CustomWord.DescriptionList.CopyTo (inPutDL);
			break;
		case 2:
			WrongWordData.WrongWord.EnglishList.CopyTo (inPutEL);
			WrongWordData.WrongWord.ChineseList.CopyTo (inPutCL);
			WrongWordData.WrongWord.DescriptionList.CopyTo (inPutDL);
			break;
		case 3:
			UserWordData1.UserWord1.EnglishList.CopyTo (inPutEL);
			UserWordData1.UserWord1.ChineseList.CopyTo (inPutCL);
			UserWordData1.UserWord1.DescriptionList.CopyTo (inPutDL);
			break;
		case 4:
			UserWordData2.UserWord2.EnglishList.CopyTo (inPutEL);
			UserWordData2.UserWord2.ChineseList.CopyTo (inPutCL);
			UserWordData2.UserWord2.DescriptionList.CopyTo (inPutDL);
			break;
		case 5:
			UserWordData3.UserWord3.EnglishList.CopyTo (inPutEL);
			UserWordData3.UserWord3.ChineseList.CopyTo (inPutCL);
			UserWordData3.UserWord3.DescriptionList.CopyTo (inPutDL);
			break;
		case 6:
			UserWordData4.UserWord4.EnglishList.CopyTo (inPutEL);
			UserWordData4.UserWord4.ChineseList.CopyTo (inPutCL);
			UserWordData4.UserWord4.DescriptionList.CopyTo (inPutDL);
			break;
		case 7:
			switch (Main_UserWord.BookNumber) {
			case 1:
				UserCreatWordData.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 2:
				UserCreatWordData2.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData2.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData2.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 3:
				UserCreatWordData3.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData3.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData3.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 4:
				UserCreatWordData4.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData4.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData4.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 5:
				UserCreatWordData5.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData5.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData5.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 6:
				UserCreatWordData6.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData6.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData6.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 7:
				UserCreatWordData7.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData7.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData7.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			case 8:
				UserCreatWordData8.CustomWord.EnglishList.CopyTo (inPutEL);
				UserCreatWordData8.CustomWord.ChineseList.CopyTo (inPutCL);
				UserCreatWordData8.CustomWord.DescriptionList.CopyTo (inPutDL);
				break;
			}
			break;
		}
		//移動原始LIST並隨機抽取10個單字=========================
		List<string> tmpEL=new List<string> ();
		List<string> tmpCL=new List<string> ();
		List<string> tmpDL=new List<string> ();
		tmpEL.AddRange (inPutEL);
		tmpCL.AddRange (inPutCL);
		tmpDL.AddRange (inPutDL);

		// Takes up to 10 distinct words; a smaller book gives fewer, and an empty book gives none.
		for(int i=0;i<10;i++){
			if (tmpEL.Count > 0) {
				int ran = Random.Range(0,tmpEL.Count);

				EnglishList.Add(tmpEL[ran]);
				ChineseList.Add(tmpCL[ran]);
				DescriptionList.Add(tmpDL[ran]);
				tmpEL.RemoveAt(ran);
				tmpCL.RemoveAt(ran);
				tmpDL.RemoveAt(ran);
			} else {
				break;
			}
		}

		//讀取誤答區域
		TextAsset csvData = Resources.Load ("VocabularyData/chapter" +  Random.Range(1,7) + "-" + Random.Range(1,6), typeof(TextAsset)) as TextAsset;
		string TextData = csvData.text;
		string[] TextLines = TextData.Split ('\n');

		//移動原始LIST
		List<string> tmp2=new List<string>();
		tmp2.AddRange (TextLines);

		// Stops at 40 extra words or when every line has been tried. CheckRepeatWord compares
		// against the EnglishList filled above, so a quiz word never also appears as an extra; the
		// quiz words must therefore be picked first.
		while (tmp2.Count > 0 && OtherEnglishList.Count<40) {
			int ran2 = Random.Range (0, tmp2.Count);
			string[] tmp = tmp2 [ran2].Split ('\t');
			tmp2.RemoveAt (ran2);
			if (tmp.Length >= 5) {
				if (!CheckRepeatWord (tmp [0])) {
					OtherEnglishList.Add (tmp [0]);
					if (GameData.UserLanguage == "CN") {
						OtherChineseList.Add (tmp [3]);
					} else {
						OtherChineseList.Add (tmp [1]);
					}
				} else {
					Debug.Log ("題庫重覆");
				}
			} else {
				Debug.Log ("VocabularyData源資料，格式異常!");
			}
		}
	}

	//讀取錯題庫==========================================
	public void LoadData_WrongWord(){
		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		OtherEnglishList.Clear();
		OtherChineseList.Clear();

		// Loads the same way as the custom word books, but always from the wrong-word book, with
		// each array sized by its own list.
		string[] inPutEL=new string[WrongWordData.WrongWord.EnglishList.Count];
		string[] inPutCL=new string[WrongWordData.WrongWord.ChineseList.Count];
		string[] inPutDL=new string[WrongWordData.WrongWord.DescriptionList.Count];

		WrongWordData.WrongWord.EnglishList.CopyTo (inPutEL);
		WrongWordData.WrongWord.ChineseList.CopyTo (inPutCL);
		WrongWordData.WrongWord.DescriptionList.CopyTo (inPutDL);

		List<string> tmpEL=new List<string> ();
		List<string> tmpCL=new List<string> ();
		List<string> tmpDL=new List<string> ();
		tmpEL.AddRange (inPutEL);
		tmpCL.AddRange (inPutCL);
		tmpDL.AddRange (inPutDL);

		for(int i=0;i<10;i++){
			if (tmpEL.Count > 0) {
				int ran = Random.Range(0,tmpEL.Count);

				EnglishList.Add(tmpEL[ran]);
				ChineseList.Add(tmpCL[ran]);
				DescriptionList.Add(tmpDL[ran]);
				tmpEL.RemoveAt(ran);
				tmpCL.RemoveAt(ran);
				tmpDL.RemoveAt(ran);
			} else {
				break;
			}
		}
		//讀取誤答區域
		TextAsset csvData = Resources.Load ("VocabularyData/chapter" +  Random.Range(1,7) + "-" + Random.Range(1,6), typeof(TextAsset)) as TextAsset;
		string TextData = csvData.text;
		string[] TextLines = TextData.Split ('\n');

		//移動原始LIST
		List<string> tmp2=new List<string>();
		tmp2.AddRange (TextLines);


		while (tmp2.Count > 0 && OtherEnglishList.Count < 40) {
			int ran2 = Random.Range (0, tmp2.Count);
			string[] tmp = tmp2 [ran2].Split ('\t');
			tmp2.RemoveAt (ran2);
			if (tmp.Length >= 5) {
				if (!CheckRepeatWord (tmp [0])) {
					OtherEnglishList.Add (tmp [0]);
					if (GameData.UserLanguage == "CN") {
						OtherChineseList.Add (tmp [3]);
					} else {
						OtherChineseList.Add (tmp [1]);
					}
				} else {
					Debug.Log ("題庫重覆");
				}
			} else {
				Debug.Log ("VocabularyData源資料，格式異常!");
			}
		}
	}

	//檢查題庫中是否已存在當前單字 無:false 有:true
	private bool CheckRepeatWord(string InputWord){
		// Linear scan with exact, case-sensitive string equality over the current quiz words.
		bool tmp = false;
		for (int i = 0; i < EnglishList.Count; i++) {
			if (InputWord == EnglishList [i]) {
				tmp = true;
				break;
			}
		}
		return tmp;
	}



//	小老師模式六年級關卡
	public void TeachLoad(int chapter, int stage){
		// Uses the same stage-to-file mapping as LoadData. For example, stage 21 gives level 2 and
		// area 0, which selects rows 0–9 of chapter{chapter}-2.
		int level = 1 + (stage - 1) / 20;
		int area = (stage - 1) % 20;
		TextAsset csvData=Resources.Load("VocabularyData/chapter"+chapter+"-"+level,typeof(TextAsset)) as TextAsset;

		if (csvData != null) {
			string data = csvData.text;
			Teach_LoadData (data,area);
		}else{
			Debug.Log ("無VocabularyData資料");
		}
	}

	//讀取檔案~~~~~~~~~
	private void Teach_LoadData(string TextData,int area){

		// Only the three quiz lists are cleared and no extras are built, so the Other lists keep
		// whatever an earlier load left in them.
		EnglishList.Clear();
		ChineseList.Clear();
		DescriptionList.Clear();
		//單子漢字作為分割依據
		//region
		string [] TextLines=TextData.Split ('\n');
		for (int i = 0; i < TextLines.Length; i++) {
			string [] tmp = TextLines [i].Split ('\t');
			// A row with fewer than five cells inside the window is skipped, so the quiz can end
			// up with fewer than 10 words.
			if (tmp.Length >= 5 && i >= area * 10 && i < (area + 1) * 10) {
				//放入資料
				EnglishList.Add (tmp [0]);
				if (GameData.UserLanguage == "CN") {
					ChineseList.Add (tmp [3]);
					DescriptionList.Add (tmp [4]);
				} else {
					ChineseList.Add (tmp [1]);
					DescriptionList.Add (tmp [2]);
				}
			}
		}

		//endregion
	}
//	小老師模式六年級關卡
	//讀取任務模式資料==================================================================
	public void TeachLoadMission(int stage){//一個任務模式6關
		// If the mission asset is missing, the lists are left unchanged.
		TextAsset vocabularyData = Resources.Load ("VocabularyData/mission-" + stage, typeof(TextAsset)) as TextAsset;

		if (vocabularyData != null) {
			string TextData = vocabularyData.text;
			Teach_LoadDataMission (TextData);
		} else {
			Debug.Log ("無VocabularyData資料");
		}


	}
	//讀取檔案~~~~~~~~~~
	private void Teach_LoadDataMission(string TextData){
		// Clears only English and Description; ChineseList keeps its earlier contents. Every line
		// is used, including a trailing empty one, and each line needs five cells on the CN path
		// and three otherwise.
		EnglishList.Clear();
		DescriptionList.Clear();

		//單字斷行當做分割依據
		string [] TextLines=TextData.Split ('\n');
		//把每一行分割的字母斷開(還原資料成ABCDE)
		for (int i = 0; i < TextLines.Length; i++) {
			string[] tmp = TextLines [i].Split ('\t');
			EnglishList.Add (tmp [0]);
			if (GameData.UserLanguage == "CN") {
				DescriptionList.Add (tmp [4]);
			} else {
				DescriptionList.Add (tmp [2]);
			}
		}
	}

}
//錯題庫資料##########################################3
public class _WrongWordData{
	/// <summary>
	/// Plain container that LitJson serializes and restores. The three lists are parallel by index.
	/// </summary>
	public List<string> EnglishList=new List<string>();
	public List<string> ChineseList=new List<string>();
	public List<string> DescriptionList=new List<string>();
}
//錯題庫資料結束<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<

public class WrongWordData : MonoBehaviour{
	//錯題庫資料##########################################3
	public static _WrongWordData WrongWord=new _WrongWordData();
	//錯題庫資料結束<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<

	public WrongWordData(){

	}


	//加入錯題庫生字
	public static void	AddWrongWord(string English, string Chinese, string Description){
		// Keeps the list ordered from oldest to newest. A new word is appended, and when the count
		// has reached GameData.WordMaxCount, the oldest entry at index 0 is dropped first. For
		// example, with a cap of 3 and words [a,b,c], adding d gives [b,c,d].
		int Index = WrongWord.EnglishList.IndexOf (English);
		if (Index < 0) {
			if (WrongWord.EnglishList.Count >= GameData.WordMaxCount) {
				DelWrongWord (0);
				WrongWord.EnglishList.Add (English);
				WrongWord.ChineseList.Add (Chinese);
				WrongWord.DescriptionList.Add (Description);
			} else {
				WrongWord.EnglishList.Add (English);
				WrongWord.ChineseList.Add (Chinese);
				WrongWord.DescriptionList.Add (Description);
			}
		} else {
			// A word already present is moved to the end as the most recent. Its stored meaning
			// and description are kept, and the new arguments are ignored. If it is already last,
			// nothing changes.
			int Count = WrongWord.EnglishList.Count - 1;
			if(Index != Count){
				string eng = WrongWord.EnglishList[Index];
				string cht = WrongWord.ChineseList[Index];
				string des = WrongWord.DescriptionList[Index];
				
				WrongWord.EnglishList.RemoveAt(Index);
				WrongWord.ChineseList.RemoveAt(Index);
				WrongWord.DescriptionList.RemoveAt(Index);
				WrongWord.EnglishList.Add(eng);
				WrongWord.ChineseList.Add(cht);
				WrongWord.DescriptionList.Add(des);
			}


		}
	}

	//刪除錯題庫生字
	public static void DelWrongWord(string English){
		// Matches the English word exactly; a word that is not present is ignored.
		int Index = WrongWord.EnglishList.IndexOf(English);
		if (Index >= 0) {
			WrongWord.EnglishList.RemoveAt (Index);
			WrongWord.ChineseList.RemoveAt (Index);
			WrongWord.DescriptionList.RemoveAt (Index);
		}
	}

	//刪除錯題庫生字
	public static void DelWrongWord(int index){
		// The index must be within range of all three lists.
		WrongWord.EnglishList.RemoveAt (index);
		WrongWord.ChineseList.RemoveAt (index);
		WrongWord.DescriptionList.RemoveAt (index);
	}



	//從檔案讀取錯題庫資料=================================================
	public static void LoadData(){	
		// Replaces the whole static instance only when the file has text. Otherwise the in-memory
		// lists are kept.
		string tmp=Tool_TextData.LoadTextFile ("WrongWords.txt");
		if(tmp!=null&&tmp!=string.Empty){
			WrongWord=LitJson.JsonMapper.ToObject<_WrongWordData>(tmp);
		}
	}
	//錯題庫資料寫入檔案=================================================
	public static void SaveData(){
		// Writes all three lists as one JSON object; LoadData reads it back.
		string tmp=LitJson.JsonMapper.ToJson(WrongWord);
		Tool_TextData.SaveTextFile ("WrongWords.txt", tmp);
	}

	//移除WrongWord的單字
	public static  void deleteAllWordData(){
		// Writing an empty file makes the next LoadData keep the in-memory lists, which this
		// method also clears.
		string tmp = string.Empty;
		Tool_TextData.SaveTextFile ("WrongWords.txt", tmp);
		WrongWord.EnglishList.Clear();
		WrongWord.ChineseList.Clear();
		WrongWord.DescriptionList.Clear();
	}


}
