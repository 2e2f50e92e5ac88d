/// <summary>
/// A tower that fires no projectiles: the Tesla (LightningTower) and the Wall, which only blocks the ground path.
/// </summary>
public class SpecialTower : TowerBase
{
}
