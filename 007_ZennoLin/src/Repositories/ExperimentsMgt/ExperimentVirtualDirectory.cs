using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// A read-only view of a virtual folder, which is backed directly by its entity.
    /// </summary>
    public class ExperimentVirtualDirectory
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbEntity"></param>
        internal ExperimentVirtualDirectory(ExperimentVirtualDir dbEntity)
        {
            _DbEntity = dbEntity;
        }

        /// <summary>
        /// Id.
        /// </summary>
        public long Id { get { return _DbEntity.Id; } }

        /// <summary>
        /// Directory name without path.
        /// </summary>
        public string DirName { get { return _DbEntity.DirName; } }

        /// <summary>
        /// Id of parent dir of current one.
        /// Note this value can be PK(dir_id) of DbEntity or null(which means
        /// that it has no parent.
        /// </summary>
        public long? ParentDirId { get { return _DbEntity.ParentDirId; } }

        /// <summary>
        /// Id of experiment storage path.
        /// </summary>
        public long ConcretePathId{ get { return _DbEntity.ExperimentStoragePathId; } }
        
        private readonly ExperimentVirtualDir _DbEntity;
    }
}
