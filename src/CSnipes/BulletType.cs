/*
 * Says which side a bullet belongs to; Face.CreateBullet uses Face.
 */
namespace CSnipes
{
    public enum BulletType
    {
        Face,
        Snipe
    }
}
