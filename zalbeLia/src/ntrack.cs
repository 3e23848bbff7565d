/*
 * A global access point for the host application's services: its loading, editing, factory and
 * environment objects plus the current song. A subclass must assign the protected static instance,
 * and until then Instance and Factory throw ApplicationException.
 */
using System;

namespace zalbeLia
{
    public abstract class ntrack
    {
        /// <summary>
        /// This class never assigns it, so only a subclass can set it.
        /// </summary>
        protected static ntrack instance;

        public InTrackLoading loading;
        public InTrackEditing editing;
        protected InTrackFactory factory;
        public InTrackEnvironment Environment;

        public abstract ISong Song
        {
            get;
        }

        protected ntrack()
        {
        }

        public static ntrack Instance
        {
            get
            {
                if (instance == null)
                {
                    throw new ApplicationException("Instance was supposed to be created by native n-Track module");    
                }
                return instance;
            }
        }

        /// <summary>
        /// Goes through Instance, so it throws ApplicationException until the instance is set.
        /// </summary>
        public static InTrackFactory Factory
        {
            get
            {
                return Instance.factory;
            }
        }
    }
}
