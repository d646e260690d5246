/*
 * Defines the rest of the XML-serialized test model: a TestPlan holding configurations, a
 * TestSuite holding tests, and the individual Test. Each level keeps script text as appended
 * fragments and also exposes an array form for the serializer. TestSuite sets each added test's
 * Parent to itself, in the same way TestConfiguration does for suites. Parent links and Test.Id
 * are excluded from XML, so they come from construction and collection events rather than from the
 * file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Workbench.Model
{
    public class Test
    {
        private Guid id;
        
    	private string name;
    	
    	private TestSuite parent;
    	
    	private string requirementId;
    	
    	private string description;
    	
    	private bool enabled = true;
    	
    	private List<string> testScript = new List<string>();
    	
    	private List<string> validationScript = new List<string>();

        public Test()
    	{
    		// Id is marked XmlIgnore, so each construction, including one made while loading, gets
    		// a fresh Guid, and an id is not kept across save and load.
    		Id = System.Guid.NewGuid();
    	}
    	
    	[XmlIgnore]
	    public TestSuite Parent
	    {
	        get { return parent; }
	        set { parent = value; }
	    }
    	
	    [XmlIgnore]
	    public Guid Id
	    {
	        get { return id; }
	        set { id = value; }
	    }
    	
	    [XmlAttribute]
	    public string Name
	    {
	        get { return name; }
	        set { name = value; }
	    }
    	
	    [XmlAttribute]
	    public bool Enabled
	    {
	        get { return enabled; }
	        set { enabled = value; }
	    }
    	
	    public string Description
	    {
	        get { return description; }
	        set { description = value; }
	    }
    	
	    [XmlAttribute]
	    public string RequirementId
	    {
	        get { return requirementId; }
	        set { requirementId = value; }
	    }
    	
	    /// <summary>
	    /// Reads join all fragments and writes append one, so assigning "x" then "y" yields "xy".
	    /// ValidationScript below works the same way on its own list.
	    /// </summary>
	    [XmlIgnore]
	    public string TestScript
	    {
	        get { return string.Concat(testScript.ToArray()); }
	        set { testScript.Add(value); }
	    }
    	
	    [XmlIgnore]
	    public string ValidationScript
	    {
	        get { return string.Concat(validationScript.ToArray()); }
	        set { validationScript.Add(value); }
	    }
    	
	    /// <summary>
	    /// Writes the test script as a single item element holding the joined text. On load each
	    /// item is appended to testScript, and a null or empty array leaves the list unchanged.
	    /// </summary>
	    [XmlArray("TestScript"), XmlArrayItem(typeof(string), ElementName="item")]
	    public string[] CDataTestScript
	    {
	        get 
	        {
				List<string> sl = new List<string>();
				XmlDocument doc = new XmlDocument();
				sl.Add(doc.CreateCDataSection(TestScript).Value);
				return sl.ToArray();
	        }
	        set 
	        {
	            if (value != null)
	            {
	                if (value.Length != 0)
					{
						testScript.AddRange(value);
	                }
	            }
            }
	    }
    	
	    /// <summary>
	    /// Follows the same pattern as CDataTestScript for the validation script, which is kept in
	    /// a separate list and a separate element.
	    /// </summary>
	    [XmlArray("ValidationScript"), XmlArrayItem(typeof(string), ElementName="item")]
	    public string[] CDataValidationScript
	    {
	        get 
	        {
				List<string> sl = new List<string>();
				XmlDocument doc = new XmlDocument();
				sl.Add(doc.CreateCDataSection(ValidationScript).Value);
				return sl.ToArray();
	        }
	        set 
	        {
	            if (value != null)
	            {
	                if (value.Length != 0)
					{
						validationScript.AddRange(value);
	                }
	            }
            }
	    }
    }

    /// <summary>
    /// This is the root element of the document. Configurations are nested under a
    /// TestConfigurations element as TestConfiguration items.
    /// </summary>
    [XmlRoot("TestPlan")]
    public class TestPlan
    {
        private string name;
        
	    [XmlAttribute("Name")]
	    public string Name
	    {
	        get { return name; }
	        set { name = value; }
	    }
    	
	    private string version;
    	
	    [XmlAttribute("Version")]
	    public string Version
	    {
	        get { return version; }
	        set { version = value; }
	    }
    	
    	private string description;
    	
	    public string Description
	    {
	        get { return description; }
	        set { description = value; }
	    }
    	
	    private ObservableCollection<TestConfiguration> testconfigurations = new ObservableCollection<TestConfiguration>();
    	
	    [XmlArrayItem(typeof(TestConfiguration))]
	    public ObservableCollection<TestConfiguration> TestConfigurations
	    {
	        get { return testconfigurations; }
	        set { testconfigurations = value; }
	    }
    	
    	/// <summary>
    	/// Adding here sets no back-reference, unlike the suite and test collections, because
    	/// TestConfiguration has no Parent.
    	/// </summary>
    	public void Add(TestConfiguration ts)
    	{
    		testconfigurations.Add(ts);
    	}
    }

    [System.Serializable]
    public class TestSuite
    {
        private string name;
        
        private string description;
    	
    	private TestConfiguration parent;
    	
    	[XmlIgnore]
	    public TestConfiguration Parent
	    {
	        get { return parent; }
	        set { parent = value; }
	    }
    	
    	
	    [XmlAttribute]
	    public string Name
	    {
	        get { return name; }
	        set { name = value; }
	    }
    	
    	private bool enable = true;
    	
	    /// <summary>
	    /// Serialized as the attribute Enable, not Enabled as on Test and TestConfiguration.
	    /// </summary>
	    [XmlAttribute]
	    public bool Enable
	    {
	        get { return enable; }
	        set { enable = value; }
	    }
    	
    	
	    public string Description
	    {
	        get { return description; }
	        set { description = value; }
	    }
    	
	    private List<string> script = new List<string>();
    	
	    [XmlIgnore]
	    public string Script
	    {
	        get { return string.Concat(script.ToArray()); }
	        set { script.Add(value); }
	    }
    	
	    /// <summary>
	    /// Uses the same one-item form as the other script arrays. Deserialized items are appended
	    /// after any fragments that already exist.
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
    	
	    private ObservableCollection<Test> tests = new ObservableCollection<Test>();
    	
	    [XmlArrayItem(typeof(Test))]
	    public ObservableCollection<Test> Tests
	    {
	        get { return tests; }
	        set { tests = value; }
	    }
    	
    	public TestSuite()
    	{
    		tests.CollectionChanged += new NotifyCollectionChangedEventHandler(Tests_CollectionChanged);
    	}

		/// <summary>
		/// Runs for each Add on the collection created in the constructor and sets the new test's
		/// Parent to this suite. Other actions, such as Remove or Replace, leave Parent as it was.
		/// </summary>
		void Tests_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if(e.Action == NotifyCollectionChangedAction.Add)
				tests[e.NewStartingIndex].Parent = this;
		}
    	
    	public void Add(Test item)
    	{
    		tests.Add(item);
    	}
    }
}
