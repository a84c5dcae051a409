/// <summary>
/// Hands out increasing ids from one lazily created shared instance; the first id is 1.
/// </summary>
public class CreateID{
	public static CreateID instance;
	public long m_nUid;
	
	public CreateID(){
		m_nUid = 0;
	}
	
	public static CreateID getInstance(){
		if(instance == null){
			instance = new CreateID ();
		}
		return instance;
	}
	
	public long getNewUid(){
		m_nUid++;
		return m_nUid;
	}
}
