/*
 * Describes one earlier release: a version number, an availability string, and six ArrayLists
 * naming the files and paths to add, update or delete. It is a plain holder with no logic of its
 * own. The constructor does nothing, so all six lists stay null until assigned, and a caller must
 * create a list before adding entries to it.
 */
using System;
using System.Collections;

namespace ObdaNor
{
	internal class OldVersionInfoBean
	{
		private String versionNO;
		private String availability;
		private ArrayList addFilesList;
		private ArrayList updateFilesList;
		private ArrayList deleteFilesList;
		private ArrayList addPathsList ;
		private ArrayList updatePathsList ;
		private ArrayList deletePathsList ;

		public String VersionNO
		{
			get{return versionNO;}
			set{versionNO = value;}
		}

		public String Availability
		{
			get{return availability;}
			set{availability = value;}
		}

		public ArrayList AddFilesList
		{
			get{return addFilesList;}
			set{addFilesList = value;}
		}

		public ArrayList AddPathsList
		{
			get{return addPathsList;}
			set{addPathsList = value;}
		}

		public ArrayList UpdateFilesList
		{
			get{return updateFilesList;}
			set{updateFilesList = value;}
		}

		public ArrayList UpdatePathsList
		{
			get{return updatePathsList;}
			set{updatePathsList = value;}
		}

		public ArrayList DeleteFilesList
		{
			get{return deleteFilesList;}
			set{deleteFilesList = value;}
		}

		public ArrayList DeletePathsList
		{
			 get{return deletePathsList;}
			 set{deletePathsList = value;}
		}

		public OldVersionInfoBean()
		{
			
		}
	}
}
