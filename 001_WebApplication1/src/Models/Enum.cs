/*
 * Enums for job rank and secrecy level, where Display names give accented or spaced labels that
 * the identifiers cannot hold.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace WebApplication1.Models
{
    public enum Poste
    {
        [Display(Name = "Président")]
        President,
        /// <summary>
        /// Members with no Display attribute have no label other than their identifier.
        /// </summary>
        Directeur,
        Chef,
        [Display(Name = "Sous-chef")]
        SousChef,
        Grouillot,
    }
    public enum Niveau
    {
        Secret,
        [Display(Name = "Très secret")]
        TresSecret,
        [Display(Name = "Très très secret")]
        TresTresSecret,
    }
}
