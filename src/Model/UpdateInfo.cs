/*
 * Holds update details: a force-update flag, a version and file URLs.
 */
using System;
using System.Collections.Generic;

namespace WelriBex.Model
{
    class UpdateInfo
    {
        public String forceUpdate;
        public String version;
        public List<UpdateUrl> fileUrlList;
    }
}
