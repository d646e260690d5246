/*
 * Holds one named test configuration for XML serialization: a name, description, enabled flag,
 * script text and an ordered set of test suites. Script text is kept as a list of fragments that
 * are joined on read. Adding a suite to the collection points that suite's Parent back at this
 * configuration.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;

namespace Workbench.Model
{
    [System.Serializable]
    public class TestConfiguration
    {
    	private string name = "";
    	
	    [XmlAttribute("Name")]
	    public string Name
	    {
	        get { return name; }
	        set { name = value; }
	    }
    	
    	private string description = "";
    	
	    public string Description
	    {
	        get { return description; }
	        set { description = value; }
	    }
    	
    	/// <summary>
    	/// Each Script assignment appends a fragment and never replaces one. Reading Script joins
    	/// the fragments, so setting "a" then "b" reads back "ab".
    	/// </summary>
    	private List<string> script = new List<string>();
    	
	    [XmlIgnore]
	    public string Script
	    {
	        get { return string.Concat(script.ToArray()); }
	        set { script.Add(value); }
	    }
    	
	    /// <summary>
	    /// This is the serialized form of the script. The getter returns a single item holding the
	    /// joined text, since the CDATA node's Value is that same text. The setter appends each
	    /// item it receives and ignores a null or empty array.
	    /// </summary>
	    [XmlArray("Script"), XmlArrayItem(typeof(string), ElementName="item")]
	    public string[] CDataScript
	    {
	        get
	        {
                List<string> sl = new List<string>();
                XmlDocument doc = new XmlDocument();
                sl.Add(doc.CreateCDataSection(Script).Value);
                return sl.ToArray();
	        }
	        set
	        {
	            if (value != null)
	            {
	                if (value.Length != 0)
					{
                        script.AddRange(value);
	                }
	            }
	        }
	    }
    	
    	private bool enabled = true;
    	
	    [XmlAttribute("Enabled")]
	    public bool Enabled
	    {
	        get { return enabled; }
	        set { enabled = value; }
	    }
    	
    	private ObservableCollection<TestSuite> testsuites = new ObservableCollection<TestSuite>();
    	
	    public ObservableCollection<TestSuite> Testsuites
	    {
	        get { return testsuites; }
	        set { testsuites = value; }
	    }
    	
    	public TestConfiguration()
    	{
    		testsuites.CollectionChanged += new NotifyCollectionChangedEventHandler(Testsuites_CollectionChanged);
    	}

		void Testsuites_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only Add events are handled. The new suite is found at NewStartingIndex and given
			// this configuration as Parent, which is how Parent gets set because it is excluded
			// from XML.
			if(e.Action == NotifyCollectionChangedAction.Add)
				testsuites[e.NewStartingIndex].Parent = this;
		}
    	
    	public void Add(TestSuite ts)
    	{
    		Testsuites.Add(ts);
    	}
    }
}
