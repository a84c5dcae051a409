/// <summary>
/// Task state: an id, a progress value, and accepted and finished flags.
/// </summary>
public class TaskInfo
{
	public int id;

	public int progress;

	public bool finished;

	public bool accepted;
}
