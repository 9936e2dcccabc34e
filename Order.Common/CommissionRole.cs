/*
 * Describes a commission role as a serializable model object with an integer key, a name of up to
 * 2000 characters, an optional sort position and two flags.
 */
using System;
using ORM.Engine;
using Rts.Field.Attributes;

namespace Order.Common
{
     [Serializable]
     public class CommissionRole : BaseObject
     {
         /// <summary>
         /// Hides the inherited static with new and returns the base collection unchanged, so this
         /// type adds no entries of its own.
         /// </summary>
         public static new PathsCollection AllBaseAttributes { get { return BaseObject.AllBaseAttributes; } }

         [RtsModelKeyAttribute("ID")]
         [RtsNotNullModelAttribute("ID")]
         public int ID { get; set; }


         [RtsNotNullModelAttribute("Name")]
         [RtsModelAttribute("Name")]
         [RtsLength(2000)]
         public String Name { get; set; }


         [RtsModelAttribute("Сортировка")]
         public int? Order { get; set; }

         /// <summary>
         /// This is a non-nullable bool, so an object built without setting it reads false.
         /// </summary>
         [RtsNotNullModel, RtsModelAttribute("Актуальность")]
         public bool Actual { get; set; }

         [RtsNotNullModel, RtsModelAttribute("Есть ли право голоса")]
         public bool RightVote { get; set; }
    }
}
