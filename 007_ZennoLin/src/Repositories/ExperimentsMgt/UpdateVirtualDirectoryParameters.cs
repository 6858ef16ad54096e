/*
 * Collects the changes for one virtual directory. Each setter stores its value and raises a flag
 * telling which fields to write, and IsEmpty is true while no flag is raised. DirName differs from
 * the other two: it raises its flag only for a non-blank name.
 */
using System;
using ZennoLin.Repositories.ExperimentsMgt.Internal;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Type of parameter supplied to <see cref="IExperimentMgtRepository.UpdateVirtualDirectory"/>
    /// </summary>
    public class UpdateVirtualDirectoryParameters
    {
        public UpdateVirtualDirectoryParameters()
        {
            Is2UpdateDirName = false;
            Is2UpdateConcretePathId = false;
            Is2UpdateParentDirId = false;
        }

        public string DirName
        {
            get { return _DirName; }
            set
            {
                // A blank name clears the flag and stores null, so assigning "x" and then " "
                // leaves DirName out of the update again.
                Is2UpdateDirName = !String.IsNullOrWhiteSpace(value);
                _DirName = Is2UpdateDirName ? value : null;
            }
        }

        public long ConcretePathId
        {
            get { return _ConcretePathId; }
            set
            {
                Is2UpdateConcretePathId = true;
                _ConcretePathId = value;
            }
        }

        public long? ParentDirId
        {
            get { return _ParentDirId; }
            set
            {
                // Null is still flagged, so the receiver sees a request to give the directory no
                // parent.
                Is2UpdateParentDirId = true;
                _ParentDirId = value;
            }
        }

        #region properties    
        public bool Is2UpdateDirName { get; private set; }
        public bool Is2UpdateConcretePathId { get; private set; }
        public bool Is2UpdateParentDirId { get; private set; }

        public bool IsEmpty
        {
            get
            {
                return !Is2UpdateDirName && !Is2UpdateConcretePathId && !Is2UpdateParentDirId;
            }
        }
        #endregion

        #region private fields
        private string _DirName;
        private long _ConcretePathId;
        private long? _ParentDirId;
        #endregion
    }
}
