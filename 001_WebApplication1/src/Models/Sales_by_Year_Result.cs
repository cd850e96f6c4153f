/*
 * Row of nullable shipped date and subtotal, an order ID, and a year held as text.
 */
using System;

namespace WebApplication1.Models
{
    public class Sales_by_Year_Result
    {
        public Nullable<System.DateTime> ShippedDate { get; set; }
        public int OrderID { get; set; }
        public Nullable<decimal> Subtotal { get; set; }
        public string Year { get; set; }
    }
}
