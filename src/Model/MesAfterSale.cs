/*
 * Holds one after-sale record as public fields, with Java-style get/set method pairs for the
 * barcode, work order, express number and product detail fields. The accessors read and write the
 * same fields directly, with no checks, so callers may mix field access and method calls, and null
 * or any string is kept exactly as given.
 */
using System;
using WelriBex;

namespace WelriBex.Model
{
    public class MesAfterSale
    {
        /// <summary>
        /// The id, status, return and delivery operator and time fields have no accessor methods
        /// here, so they are read and written only as public fields.
        /// </summary>
        public long id;
        public String status;
        public String returnOperator;
        /// <summary>
        /// Times are kept as plain strings and never parsed, so their format is whatever the caller
        /// stored.
        /// </summary>
        public String returnOperationTime;
        public String deliveryOperator;
        public String deliveryOperationTime;
        public String expressNo;

        /// <summary>
        /// barcodeId is a long and stays 0 until it is set.
        /// </summary>
        public long barcodeId;
        public String workOrder;

        public String productBarcode;
        public String materialId;
        public String description;
        public String productionTimes;
        /// <summary>
        /// The lowercase string used here is the same type as String, so these fields behave like
        /// the others.
        /// </summary>
        public string orderDeliveryTimes;
        public string productCategory;

        public long getBarcodeId()
        {
            return barcodeId;
        }

        public String getWorkOrder()
        {
            return workOrder;
        }

        public String getExpressNo()
        {
            return expressNo;
        }

        public void setBarcodeId(long barcodeId)
        {
            this.barcodeId = barcodeId;
        }

        public void setWorkOrder(String workOrder)
        {
            this.workOrder = workOrder;
        }

        public void setExpressNo(String expressNo)
        {
            this.expressNo = expressNo;
        }

        public String getProductBarcode()
        {
            return productBarcode;
        }

        public void setProductBarcode(String productBarcode)
        {
            this.productBarcode = productBarcode;
        }

        public String getMaterialId()
        {
            return materialId;
        }

        public void setMaterialId(String materialId)
        {
            this.materialId = materialId;
        }

        public String getDescription()
        {
            return description;
        }

        public void setDescription(String description)
        {
            this.description = description;
        }

        public String getProductionTimes()
        {
            return productionTimes;
        }

        public void setProductionTimes(String productionTimes)
        {
            this.productionTimes = productionTimes;
        }

        public String getOrderDeliveryTimes()
        {
            return orderDeliveryTimes;
        }

        public void setOrderDeliveryTimes(String orderDeliveryTimes)
        {
            this.orderDeliveryTimes = orderDeliveryTimes;
        }

        public String getProductCategory()
        {
            return productCategory;
        }

        public void setProductCategory(String productCategory)
        {
            this.productCategory = productCategory;
        }
    }
}
