/*
 * Lists two control modes numbered from one, so the default value zero matches neither.
 */
using UnityEngine;

public enum ControlMode { simple=1, touch=2 }
