/*
 * Pairs a version string with an untyped ArrayList; neither field is initialized, so both read as
 * null until assigned.
 */
using System.Collections;

namespace ObdaNor
{
    class ReleaseNOInfoBean
    {
        private string new_version;//新版本
        private ArrayList old_versionList;//列表

        public string New_version
        {
            get { return new_version; }
            set { new_version = value; }
        }

        public ArrayList Old_versionList
        {
            get { return old_versionList; }
            set { old_versionList = value; }
        }
    }
}
