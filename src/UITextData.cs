/// <summary>
/// Simplified-Chinese labels of the cloud transfer panel, in the order Main_UserProfile reads them.
/// </summary>
public static class UITextData
{
	public static string[] UITextCN = {
		"转移资料",
		"将游戏纪录上传至云端，",
		"即可在新装置上输入密码继承纪录。",
		"确定要上传吗？",
		"上传后此装置的纪录将被锁定，确定吗？",
		"请勿中断，并保持连线状况良好。",
		"确定",
		"取消",
		"上传中...",
		"上传完成！",
	};
}
