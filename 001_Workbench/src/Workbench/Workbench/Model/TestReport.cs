/*
 * Defines the XML-serializable tree of a test run. A TestReport holds configurations, each
 * configuration holds suites, and each suite holds individual TestResult entries. Properties
 * marked XmlAttribute become attributes, and the rest become child elements when the types go
 * through XmlSerializer. String fields start with placeholder text, and every collection is
 * created up front, so an unfilled report still serializes and items can be added without null
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Workbench.Model
{
    public class TestReport
    {
        /// <summary>
        /// Placeholder values remain in the serialized output unless the caller overwrites them.
        /// </summary>
        private string planId = "noname";
        
	    [XmlAttribute]
	    public string PlanId
	    {
	        get { return planId; }
	        set { planId = value; }
	    }
    	
    	private string planVersion = "noversion";
    	
	    [XmlAttribute]
	    public string PlanVersion
	    {
	        get { return planVersion; }
	        set { planVersion = value; }
	    }
    	
    	private string planDescription = "nodescription";
    	
	    public string PlanDescription
	    {
	        get { return planDescription; }
	        set { planDescription = value; }
	    }
    	
    	private string testUser = "nouser";
    	
	    public string TestUser
	    {
	        get { return testUser; }
	        set { testUser = value; }
	    }
    	
    	private string testEnvironment = "noenv";
    	
	    public string TestEnvironment
	    {
	        get { return testEnvironment; }
	        set { testEnvironment = value; }
	    }
    	
    	/// <summary>
    	/// The counters are plain stored numbers; nothing here derives them from the collected test
    	/// results, so they have to be set alongside the results.
    	/// </summary>
    	private int numTests;
    	
	    public int NumTests
	    {
	        get { return numTests; }
	        set { numTests = value; }
	    }
    	
    	private int numFails;
    	
	    public int NumFails
	    {
	        get { return numFails; }
	        set { numFails = value; }
	    }
    	
    	private int numPass;
    	
	    public int NumPass
	    {
	        get { return numPass; }
	        set { numPass = value; }
	    }
    	
    	private int numIgnored;
    	
	    public int NumIgnored
	    {
	        get { return numIgnored; }
	        set { numIgnored = value; }
	    }
    	
    	private int numErrors;
    	
	    public int NumErrors
	    {
	        get { return numErrors; }
	        set { numErrors = value; }
	    }
    	
    	/// <summary>
    	/// Written as a Comments element wrapping one string element per entry, in list order.
    	/// </summary>
    	private List<string> comments = new List<string>();
    	
	    public List<string> Comments
	    {
	        get { return comments; }
	        set { comments = value; }
	    }
    	
    	/// <summary>
    	/// Both timestamps default to local time at construction, so a report whose Ended is never
    	/// set shows a duration of roughly zero.
    	/// </summary>
    	private DateTime started = System.DateTime.Now;
    	
	    public DateTime Started
	    {
	        get { return started; }
	        set { started = value; }
	    }
    	
    	private DateTime ended = System.DateTime.Now;
    	
	    public DateTime Ended
	    {
	        get { return ended; }
	        set { ended = value; }
	    }
    	
    	private ObservableCollection<TestConfigurationResult> configs = new ObservableCollection<TestConfigurationResult>();
    	
	    /// <summary>
	    /// Each item is written as an element named after the item type, TestConfigurationResult.
	    /// </summary>
	    [XmlArrayItem(typeof(TestConfigurationResult))]
	    public ObservableCollection<TestConfigurationResult> Configurations
	    {
	        get { return configs; }
	        set { configs = value; }
	    }
    }
	
    public class TestConfigurationResult
    {
        /// <summary>
        /// Name has no default, so an unset name stays null and XmlSerializer omits the attribute.
        /// </summary>
        private string configName;
        
	    [XmlAttribute]
	    public string Name
	    {
	        get { return configName; }
	        set { configName = value; }
	    }
    	
	    private string configDescription;
    	
	    public string Description
	    {
	        get { return configDescription; }
	        set { configDescription = value; }
	    }
    	
	    private ObservableCollection<TestSuiteResult> results = new ObservableCollection<TestSuiteResult>();
    	
	    [XmlArrayItem(typeof(TestSuiteResult))]
	    public ObservableCollection<TestSuiteResult> Suites
	    {
	        get { return results; }
	        set { results = value; }
	    }
    }

    /// <summary>
    /// Groups test outcomes under a named suite, using the same Name attribute and Description
    /// element layout as a configuration.
    /// </summary>
    public class TestSuiteResult
    {
        private string suiteName;
        
	    [XmlAttribute]
	    public string Name
	    {
	        get { return suiteName; }
	        set { suiteName = value; }
	    }
    	
	    private string suiteDescription;
    	
	    public string Description
	    {
	        get { return suiteDescription; }
	        set { suiteDescription = value; }
	    }
    	
        private ObservableCollection<TestResult> results = new ObservableCollection<TestResult>();
    	
	    /// <summary>
	    /// Each entry is written as a TestResult element carrying one test's outcome.
	    /// </summary>
	    [XmlArrayItem(typeof(TestResult))]
	    public ObservableCollection<TestResult> Tests
	    {
	        get { return results; }
	        set { results = value; }
	    }
    }
}
