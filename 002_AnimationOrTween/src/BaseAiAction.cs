/// <summary>
/// AI action contract; execute and stop each receive the acting BaseAi.
/// </summary>
public interface BaseAiAction
{
    void execute(BaseAi ai);
    void stop(BaseAi ai);
}
