/// <summary>
/// Turns a config action type and its parameter string into an action object, and defines those
/// actions. Each action parses its parameter when it is constructed. execute writes its inputs and
/// a callback to the monster's animator board, then switches the animator to a state. The callback
/// calls MonsterAi.next, which starts the next queued action. None of the stop methods do anything.
/// </summary>
public class AiActionFactory{
	public static BaseAiAction createAction(string type,string param){
		// Matching ignores case through ToLower; a null type throws, and an unmatched type returns
		// null, which MonsterAi skips.
		switch(type.ToLower()){
		case "move":
			return new AiActionMove(param);
		case "goto":
			return new AiActionGoto(param);
		case "escape":
			return new AiActionEscape(param);
		case "skill":
			return new AiActionSkill(param);
		case "delay":
			// The delay type is handled by the idle action, which keeps the monster standing for
			// the given time.
			return new AiActionIdle(param);
		}
		return null;
	}
}

public class AiActionMove : BaseAiAction
{
	public float x;
	public float y;
	public float x2;
	public float y2;
	public AiActionMove(string param){
		// Expects four comma-separated numbers in the order x, y, x2, y2, where x to x2 and y to
		// y2 are ranges of offsets.
		string[] tp = param.Split(',');
        if (tp.Length != 4)
        {
            UnityEngine.Debug.LogError(param);
        }
		// Invariant culture keeps '.' as the decimal separator whatever the system locale.
		x = float.Parse(tp[0], System.Globalization.CultureInfo.InvariantCulture);
		y = float.Parse(tp[1], System.Globalization.CultureInfo.InvariantCulture);
		x2 = float.Parse(tp[2], System.Globalization.CultureInfo.InvariantCulture);
		y2 = float.Parse(tp[3], System.Globalization.CultureInfo.InvariantCulture);
	}
	
	public void execute(BaseAi ai){
		MonsterAi this_ai = ai as MonsterAi;
		// The target is the local position plus a random offset; for example, a position x of 5
		// with a range of -1 to 1 gives a target between 4 and 6.
		float xx = this_ai.cntl.transform.localPosition.x + UnityEngine.Random.Range(x,x2);
		float yy = this_ai.cntl.transform.localPosition.y + UnityEngine.Random.Range(y,y2);
		this_ai.cntl.animator_fsm.board.add("x",xx);
		this_ai.cntl.animator_fsm.board.add("y",yy);
		// The board entries are written before change, so they are already in place when the new
		// state is entered.
		this_ai.cntl.animator_fsm.board.add("callback", (onFinishCallback)(() =>
		{
			this_ai.next();
		}));
		this_ai.cntl.animator_fsm.change(MonsterAnimatorFSMGotoState.STATE_NAME);
	}
	public void stop(BaseAi ai){
	}
}

public class AiActionGoto : BaseAiAction
{
	public float x;
	public float y;
	public AiActionGoto(string param){
		string[] tp = param.Split(',');
		// Unlike move, these are absolute coordinates, not offsets from the current position.
		x = float.Parse(tp[0], System.Globalization.CultureInfo.InvariantCulture);
		y = float.Parse(tp[1], System.Globalization.CultureInfo.InvariantCulture);
	}
	
	public void execute(BaseAi ai){
		MonsterAi this_ai = ai as MonsterAi;
		this_ai.cntl.animator_fsm.board.add("x",x);
		this_ai.cntl.animator_fsm.board.add("y",y);
		this_ai.cntl.animator_fsm.board.add("callback", (onFinishCallback)(() =>
		{
			this_ai.next();
		}));
		this_ai.cntl.animator_fsm.change(MonsterAnimatorFSMGotoState.STATE_NAME);
	}
	public void stop(BaseAi ai){
	}
}

public class AiActionIdle : BaseAiAction
{
	private float delay_time;
	public AiActionIdle(string param){
		// Converts milliseconds to seconds and stretches the result by a random factor of 1.0 to
		// 1.5, so '2000' gives 2 to 3 seconds; the value is fixed at construction, so every
		// execute uses it.
		delay_time = float.Parse(param, System.Globalization.CultureInfo.InvariantCulture)/1000.0f;
		delay_time *= UnityEngine.Random.Range(1.0f,1.5f);
	}
	
	public void execute(BaseAi ai){
		MonsterAi this_ai = ai as MonsterAi;
		
		this_ai.cntl.animator_fsm.board.add("callback",
		                                    (onFinishCallback)(() =>
		                                                       {
			this_ai.next();
		}));
		this_ai.cntl.animator_fsm.board.add("delay",delay_time);
		this_ai.cntl.animator_fsm.change(MonsterAnimatorFSMStandState.STATE_NAME);
	}
	public void stop(BaseAi ai){
	}
}

public class AiActionEscape : BaseAiAction
{
	private float delay_time;
	public AiActionEscape(string param){
		// Converts milliseconds to seconds, with no random stretch.
		delay_time = float.Parse(param, System.Globalization.CultureInfo.InvariantCulture)/1000.0f;
	}
	
	public void execute(BaseAi ai){
		MonsterAi this_ai = ai as MonsterAi;
		
		this_ai.cntl.animator_fsm.board.add("callback",
		                                    (onFinishCallback)(() => {
			this_ai.next();
		}));
		this_ai.cntl.animator_fsm.board.add("delay",delay_time);
		this_ai.cntl.animator_fsm.change(MonsterAnimatorFSMEscapeState.STATE_NAME);
	}
	public void stop(BaseAi ai){
	}
}

public class AiActionSkill : BaseAiAction
{
	private int skill_id;
	public AiActionSkill(string param){
		skill_id = int.Parse(param);
	}
	
	public void execute(BaseAi ai){
		MonsterAi this_ai = ai as MonsterAi;
		
		// The attack state receives the parsed skill id through the board.
		this_ai.cntl.animator_fsm.board.add("skill",skill_id);
		this_ai.cntl.animator_fsm.board.add("callback",
		                                    (onFinishCallback)(() => {
			this_ai.next();
		}));
		this_ai.cntl.animator_fsm.change(MonsterAnimatorFSMAttackState.STATE_NAME);
	}
	public void stop(BaseAi ai){
	}
}
