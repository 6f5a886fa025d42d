/*
 * Adds no behaviour to the base button, so presses reach only the empty InputAction.
 */
using UnityEngine;

public class ButtonChangePassword : ButtonAction
{
}
