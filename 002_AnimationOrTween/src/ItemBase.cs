/// <summary>
/// At construction, gives every item the next CreateID id and a creation time from TimeUtil.
/// </summary>
public class ItemBase{
	//生成的item的对象id，每个对象必不相同
	public long uid;
	//生成这个对象的时间
	public long time;
	
	public ItemBase(){
		uid = CreateID.getInstance ().getNewUid ();
		
		time = TimeUtil.getNowTicketMs (true);
	}
	
	public long Uid{
		get{return uid;}
	}
	
	public long Time{
		get{return time;}
	}
}
