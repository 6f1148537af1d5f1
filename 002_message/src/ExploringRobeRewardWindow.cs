/*
 * Declares a UI pane type with no members of its own.
 */
using UnityEngine;

public class ExploringRobeRewardWindow : UIBasePane
{

}
