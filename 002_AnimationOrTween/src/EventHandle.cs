//事件处理
public enum PackType
{
    SIGNIN = 1,
    WEEKCARD = 2,//周卡
}

/// <summary>
/// Handlers get the NotifierEventType plus an untyped object parameter.
/// </summary>
public delegate void EventHandler(NotifierEventType evt, System.Object param);
public delegate void OnButtonClick();
