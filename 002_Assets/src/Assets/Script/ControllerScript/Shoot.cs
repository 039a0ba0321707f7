/*
 * Declares an empty command type deriving from AbsCommando, adding no members.
 */
using UnityEngine;


public class Shoot : AbsCommando
{
}
