/*
 * Carries three string values, a barcode text, segment1 and a pack quantity, each stored in a
 * public field that also has a matching get and set method.
 */
namespace WelriBex.Model {
	class checkStock {
		public string barcodeText;
		public string segment1;
		public string packQuantity;
		public string getBarcodeText() {
			return barcodeText;
		}
		public void setBarcodeText(string barcodeText) {
			this.barcodeText = barcodeText;
		}
		public string getSegment1() {
			return segment1;
		}
		public void setSegment1(string segment1) {
			this.segment1 = segment1;
		}
		public string getPackQuantity() {
			return packQuantity;
		}
		public void setPackQuantity(string packQuantity) {
			this.packQuantity = packQuantity;
		}
	}
}
