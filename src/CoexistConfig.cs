/*
 * Serializable settings for two movable UI pieces, each with its own target position and a shared
 * tween duration. DoMove tweens both pieces linearly to their targets. The reset methods send each
 * piece back to a fixed local rest position, either by tweening it there or by snapping it there.
 * Snapping also disables any TweenPosition on the piece, so a running tween stops moving it.
 */
using UnityEngine;

[System.Serializable]
public class CoexistConfig
{
  public GameObject firstOpen;
  public GameObject firstOpenMove;
  public Vector3 firstTo;
  public GameObject secondOpen; 
  public GameObject secondOpenMove;
  public Vector3 secondTo;
  /// <summary>
  /// Duration in seconds passed to TweenPosition.Begin for every move in this class.
  /// </summary>
  public float ui_move_speed = 0.2f; 
  /// <summary>
  /// Rest positions used by the resets: five and four units along Vector3.back, that is z = -5 and
  /// z = -4.
  /// </summary>
  static Vector3 first = Vector3.back * 5;
  static Vector3 second = Vector3.back * 4;
  
  public void DoMove()
  {   
    TweenPosition tweenPosition = TweenPosition.Begin(firstOpenMove, ui_move_speed, firstTo);
    tweenPosition.method = UITweener.Method.Linear;    
	  tweenPosition = TweenPosition.Begin(secondOpenMove, ui_move_speed, secondTo);
    tweenPosition.method = UITweener.Method.Linear;    
  }
  
  public void DoReset1Move()
  {    
    if(firstOpenMove != null)
    {
      TweenPosition tweenPosition = TweenPosition.Begin(firstOpenMove, ui_move_speed, first);
      tweenPosition.method = UITweener.Method.Linear;
    }
  }
  
  public void DoReset1()
  {    
    if(firstOpenMove != null)
    {
      firstOpenMove.transform.localPosition = first;
      TweenPosition tween = firstOpenMove.GetComponent<TweenPosition>();
      
      if(tween != null)
      {
        tween.enabled = false;
      }
    }
  }    
  
  public void DoReset2()
  {
    if(secondOpenMove != null)
    {
      secondOpenMove.transform.localPosition = second;
      TweenPosition tween = secondOpenMove.GetComponent<TweenPosition>();
      if(tween != null)
      {
        tween.enabled = false;
      }
    }
  }  
  
  public void DoReset2Move()
  {
    if(secondOpenMove != null)
    {
      TweenPosition tweenPosition = TweenPosition.Begin(secondOpenMove, ui_move_speed, second);
      tweenPosition.method = UITweener.Method.Linear;
    }
  }
}
