namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Represent file name and experiment concrete path id of an experiment.
    /// </summary>
    public class ExperimentSearchResultForFileNameAndConcretePathId
    {
        public string FileName { get; internal set; }
        public long? ExperimentConcretePathId { get; internal set; }
    }
}
