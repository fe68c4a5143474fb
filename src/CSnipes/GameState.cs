/*
 * Game states: none, active, paused, won, lost or aborted.
 */
namespace CSnipes
{
    public enum GameState
    {
        None,
        Active,
        Paused,
        Won,
        Lost,
        Aborted
    }
}
