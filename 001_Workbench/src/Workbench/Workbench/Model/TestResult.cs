/*
 * Holds one test's outcome for the XML report. TestName, ReqId and the result Type are written as
 * attributes, while Description, Reason and ScriptOutput become child elements.
 */
using System.Xml.Serialization;
using Workbench.Controllers;

namespace Workbench.Model
{
    public class TestResult
    {
        private TestController.TestResultType type;
        
        private string scriptOutput;
        
	    [XmlAttribute]
	    public string TestName
	    {
	        get { return testName; }
	        set { testName = value; }
	    }
    	
	    [XmlAttribute]
	    public string ReqId
	    {
	        get { return reqId; }
	        set { reqId = value; }
	    }
    	
	    /// <summary>
	    /// The enum is written by member name, and until set it holds the enum's zero value.
	    /// </summary>
	    [XmlAttribute]
	    public TestController.TestResultType Type
	    {
	        get { return type; }
	        set { type = value; }
	    }
    	
	    private string testDescription;
    	
	    public string Description
	    {
	        get { return testDescription; }
	        set { testDescription = value; }
	    }
    	
	    private string reqId;
    	
	    private string reason;
    	
	    public string Reason
	    {
	        get { return reason; }
	        set { reason = value; }
	    }
    	
	    private string testName;
    	
	    public string ScriptOutput
	    {
	        get { return scriptOutput; }
	        set { scriptOutput = value; }
	    }
    }
}
