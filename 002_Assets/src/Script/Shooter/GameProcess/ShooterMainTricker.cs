/*
 * Empty shooter-specific subclass of AbsGameTricker that adds no members of its own.
 */
using UnityEngine;

using Yx;
using Yx.Cs;

using Dev;

public class ShooterMainTricker : AbsGameTricker<ShooterMainTricker>
{
}
