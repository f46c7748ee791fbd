using UnityEngine;

/// <summary>
/// Classes that want to receive gaze tracking events should 
/// implement this interface.
/// </summary>
public interface IGvrGazeResponder 
{
  /// <summary>
  /// Callback called when a raycast first hits the object.
  /// </summary>
  void OnGazeEnter();

  /// <summary>
  /// Callback called when the raycast stops hitting the object.
  /// </summary>
  void OnGazeExit();

  /// <summary>
  /// Callback called to notify the receiver that the object has been gazed upon
  /// and triggered (typically by a tap).
  /// </summary>
  void OnGazeTrigger();
}
