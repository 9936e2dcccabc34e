using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Checks that the session user may perform an operation on an object, and gives the signed document of the
	/// operation when the object carries a signature.
	/// </summary>
	public static class RightsManager
	{
		/// <summary>
		/// Throws when there is no session user or the user lacks the operation's role. Returns the signed document
		/// (the signature of the object by the session user) when the object has a Signature, else null.
		/// </summary>
		public static SignedOperationDocument CheckOperationRights(string operation, BaseObject target)
		{
			var user = GlobalProcessor.CurrentUser;
			if (user == null)
				throw new UnauthorizedAccessException("No user to perform the operation " + operation);
			if (!user.IsInRole(operation))
				throw new UnauthorizedAccessException("The user " + user.Name + " may not perform the operation " + operation);

			var signature = target == null ? null : PathExpressionExecutor.Instance.Member(target, "Signature") as byte[];
			if (signature == null || signature.Length == 0)
				return null;

			var document = new SignedOperationDocument(operation, target);
			document.Values.Add(new SignedOperationValue(new OperationSignature(signature, user)));
			return document;
		}
	}

	/// <summary>An operation on an object with the signatures given for it.</summary>
	public class SignedOperationDocument
	{
		public SignedOperationDocument(string operation, BaseObject target)
		{
			Operation = operation;
			Target = target;
			Values = new List<SignedOperationValue>();
		}

		public string Operation { get; private set; }
		public BaseObject Target { get; private set; }
		public List<SignedOperationValue> Values { get; private set; }
	}

	/// <summary>One signed value of the document.</summary>
	public class SignedOperationValue
	{
		public SignedOperationValue(OperationSignature signature)
		{
			Signature = signature;
		}

		public OperationSignature Signature { get; private set; }
	}

	/// <summary>A signature and the user who gave it.</summary>
	public class OperationSignature
	{
		public OperationSignature(byte[] data, User user)
		{
			Data = data;
			User = user;
		}

		public byte[] Data { get; private set; }
		public User User { get; private set; }
	}
}
