/// <summary>
/// Interface for a cube mode.
/// </summary>
public interface ICubeMode 
{
  /// <summary>
  /// Implementations switch a mode on with Enter and off with Exit; IsActive reports which.
  /// </summary>
  void Enter();
  void Exit();
  bool IsActive();
}
