/*
 * Enumerates seven easing curve kinds, from Step to Quintic.
 */
using UnityEngine;

namespace Util
{
public enum EasingType
{
	Step,
	Linear,
	Sine,
	Quadratic,
	Cubic,
	Quartic,
	Quintic
}
}
