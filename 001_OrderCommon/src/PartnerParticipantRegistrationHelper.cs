using System.IO;
using System.IO.Compression;

using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using RestApiService.Client;
using Entities;

namespace Order.Common 
{
	public class PartnerParticipantRegistrationHelper
	{
		private RegistrationData _registrationData;

		/// <summary>
		/// NoInlining keeps each step in its own stack frame instead of merging it into the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PrepareRegistration(RegistrationData regData, out int id, out string url)
		{
			_registrationData = regData;
			ResetState();
			int key = GetSessionKey();
			ApplySessionKey(key);
			id = -1;
			url = null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetState()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetSessionKey() => 0;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySessionKey(int key)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] GetPayload() => null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteHeader(BinaryWriter writer)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteString(BinaryWriter writer, string name, string value)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteInt(BinaryWriter writer, string name, string text, int value)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteBool(BinaryWriter writer, string name, bool value)
		{
		}
	}
}
