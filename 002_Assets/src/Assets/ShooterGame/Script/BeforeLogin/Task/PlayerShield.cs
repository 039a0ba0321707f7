/// <summary>
/// 载具开护盾.
/// </summary>
public class PlayerShield : AbsPlayerTask
{
	public override void OnProccess()
	{
		InputCarrierController carrier = Player as InputCarrierController;
		// Only a carrier has Shield, so any other player is ignored.
		if (carrier != null)
		{
			carrier.Shield();
		}
	}
}

/// <summary>
/// PlayerShieldTask adds nothing and behaves exactly like PlayerShield.
/// </summary>
public class PlayerShieldTask : PlayerShield
{
}
