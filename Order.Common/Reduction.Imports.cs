using System;
using ORM.Engine;
using System.Linq.Expressions;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Net.Mail;
using Order.Common.OrderServices;
using System.Web.Configuration;
using Microsoft.Office.Interop.Word;
using ZENTANO.Common.Config;

namespace Order.Common
{
    /// <summary>
    /// Serializable so instances can be copied by value across serialization boundaries; declares
    /// no members beyond BaseObject.
    /// </summary>
    //[Serializable()] declared in Reduction.cs
    public partial class Reduction : BaseObject
    {
	}
}
