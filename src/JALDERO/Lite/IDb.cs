namespace JALDERO.Lite
{
    /// <summary>
    /// 数据源.
    /// </summary>
    public interface IDb
    {
    }
}
