/*
 * Holds a level starting at 1 and an experience total behind overridable properties; subclasses
 * supply the conversion between levels and experience.
 */
namespace Jalrinor.Games
{
    /// <summary>
    /// 等级与经验.
    /// </summary>
    public abstract class AbsLevelUp
    {
        private int level = 1;
        private int exp;

        public virtual int Level
        {
            get { return level; }
            set { level = value; }
        }

        public virtual int Exp
        {
            get { return exp; }
            set { exp = value; }
        }

        public abstract int GetLevelExp(int level);

        public abstract int GetLevel(int exp);
    }
}
